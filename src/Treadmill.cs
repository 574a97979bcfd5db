/*
 * A conveyor that moves layer-9 items in contact with it. During each physics step of contact, it
 * translates them in world space along moveVector mapped onto its local x and z. Update spins the
 * wheel transforms, and when the object is selected the editor draws the push direction as an
 * arrow.
 */
using UnityEngine;

/// <summary>
/// Pushes things towards an vector3
/// </summary>
public class Treadmill : GridObjectBase
{
    /// <summary>
    /// x and y map to local x and z, so (1, 0) pushes one unit per second along the treadmill's own
    /// right and turns with it.
    /// </summary>
    [SerializeField] Vector2 moveVector = new Vector2(1, 0); //Set to work on the floor only
    [SerializeField] Transform[] wheels = new Transform[0];

    void OnDrawGizmosSelected()
    {
        //https://marketplace.unity.com/packages/tools/utilities/debug-draw-43840
        DebugExtension.DrawArrow(transform.position + new Vector3(0,0.6f,0), transform.TransformDirection(new Vector3(moveVector.x, 0f, moveVector.y)), Color.yellow);
    }

    void OnCollisionStay(Collision collisionInfo)
    {
        if (collisionInfo.gameObject.layer != 9)
        {
            return;
        }
        if (debugThis)
        {
            Debug.Log(string.Format("OnCollisionStay"), collisionInfo.gameObject);
        }
        //https://docs.unity3d.com/ScriptReference/Transform.Translate.html
        //https://docs.unity3d.com/ScriptReference/Transform.TransformDirection.html
        collisionInfo.transform.Translate(transform.TransformDirection(new Vector3(moveVector.x, 0f, moveVector.y)) * Time.deltaTime, Space.World);
    }

    void Update()
    {
        for (int i = 0; i < wheels.Length; i++)
        {
            // Wheels turn 2 degrees per frame about their own up axis, independent of deltaTime
            // and of moveVector.
            wheels[i].Rotate(Vector3.up * 2 * -1);
        }
    }
}
