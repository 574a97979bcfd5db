/*
 * Holds view settings and a comfort flag, and turns a yaw angle into a flat direction: 0 gives +Z
 * and 90 gives +X, with local angles first adding the object's yaw.
 */
using UnityEngine;

public class VrVisualisation : GameObjectBase
{
    public bool comfort;
    public float viewRadius = 20;
  
    [Range(0, 360)] public float viewAngle = 154;

    public Vector3 GetDirectionFromAngle(float angleInDegrees, bool angleIsGlobal)
    {
        if (!angleIsGlobal)
        {
            angleInDegrees += transform.eulerAngles.y;
        }
        return new Vector3(Mathf.Sin(angleInDegrees * Mathf.Deg2Rad), 0, Mathf.Cos(angleInDegrees * Mathf.Deg2Rad));
    }
}
