using UnityEngine;

/// <summary>
/// This is an example of how you might use IVisPrefabSpawnedTarget within a different script. In this case, we're using it
/// to modulate the scale of the test ball depending on how sharply the audio is changing.
/// </summary>
class TestBallSpawnScalar : MonoBehaviour, IVisPrefabSpawnedTarget
{
	public void OnSpawned( float current , float previous , float difference , float adjustedDifference ) {
		// Arguments give an input range of 0.05–0.2 and an output range of 4–16; a linear map
		// sends 0.125 to 10.
		float newScale = VisHelper.ConvertBetweenRanges( adjustedDifference , 0.05f , 0.2f , 4f , 16f  , false );
		// Uniform scale, replacing the prefab's own scale.
		this.gameObject.transform.localScale = new Vector3(newScale,newScale,newScale);
	}
}
