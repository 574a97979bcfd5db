using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does what it says on the tin. Great for confetti and fireworks.
/// </summary>
[AddComponentMenu("Visualizer Studio/Utility/Kill Timer")]
public class KillTimer : MonoBehaviour
{
	
	private float killTimer;
	public float killDelay = 10.0f;
	
	void Start () {
		// Read once here; a delay of zero or less destroys the object on its first Update.
		killTimer = killDelay;
	}
	
	void Update () {
		killTimer -= Time.deltaTime;
		
		if (killTimer <= 0.0f){
			Destroy(this.gameObject);
		}
	}
}
