/*
 * Once every checkEverySeconds, a coroutine rebuilds visibleTargets from colliders on targetMask
 * within viewRadius. It keeps only those inside the view cone whose line from this object is not
 * hit by anything on blockMask.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FieldOfViewVisualisation : GameObjectBase
{
    public LayerMask targetMask;
    public LayerMask blockMask;
    public float viewRadius = 20;
    public float checkEverySeconds = 1;

    [Range(0, 360)] public float viewAngle = 154;
    [HideInInspector] public Transform[] visibleTargets = new Transform[0];

    void Start()
    {
        // The delay is read once here, so later edits to checkEverySeconds do not change the
        // running loop.
        StartCoroutine(FindVisibleTargetsWithDelay(checkEverySeconds));
    }

    /// <summary>
    /// Angles run from +Z toward +X in the XZ plane, so 0 gives (0,0,1) and 90 gives (1,0,0); a
    /// local angle first adds the object's yaw.
    /// </summary>
    public Vector3 GetDirectionFromAngle(float angleInDegrees, bool angleIsGlobal)
    {
        if (!angleIsGlobal)
        {
            angleInDegrees += transform.eulerAngles.y;
        }
        return new Vector3(Mathf.Sin(angleInDegrees * Mathf.Deg2Rad), 0, Mathf.Cos(angleInDegrees * Mathf.Deg2Rad));
    }

    IEnumerator FindVisibleTargetsWithDelay(float delay)
    {
        while (true)
        {
            yield return new WaitForSeconds(delay);
            FindVisibleTargets();
        }
    }

    void FindVisibleTargets()
    {
        visibleTargets = new Transform[0];
        Collider[] targetsInViewRadius = Physics.OverlapSphere(transform.position, viewRadius, targetMask);

        foreach (Collider target in targetsInViewRadius)
        {
            Transform targetTransform = target.transform;
            Vector3 dirToTarget = (targetTransform.position - transform.position).normalized;
            // The cone takes half the angle on each side of forward, so the default 154 accepts
            // targets within 77 degrees.
            if (Vector3.Angle(transform.forward, dirToTarget) < viewAngle / 2)
            {
                float distToTarget = Vector3.Distance(transform.position, targetTransform.position);
                // The ray stops at the target's position, so blockers beyond the target do not
                // hide it.
                if (!Physics.Raycast(transform.position, dirToTarget, distToTarget, blockMask))
                {
                    visibleTargets = Common.ReturnThisArrayWithThisAdded(visibleTargets, targetTransform);
                }
            }
        }
    }
}
