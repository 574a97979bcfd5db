/*
 * Switches on depth-of-field control in the camera's post-processing controller once the first
 * frame has ended. SetTarget points the required FocusPuller at a new transform. The FocusPuller
 * is looked up on first use and then cached.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.PostProcessing.Utilities;

[ExecuteInEditMode]
[RequireComponent(typeof(FocusPuller))]
public class DepthOfField : PostProcessingControllerBase
{
    FocusPuller uFocusPuller;

    IEnumerator Start()
    {
        // The two flags are set only after the first frame has finished, not during Start itself.
        yield return new WaitForEndOfFrame();
        GetPostProcessingController.controlDepthOfField = true;
        GetPostProcessingController.enableDepthOfField = true;
    }

    public FocusPuller GetFocusPuller
    {
        get
        {
            if (!uFocusPuller)
            {
                uFocusPuller = GetComponent<FocusPuller>();
            }
            return uFocusPuller;
        }
    }

    public void SetTarget(Transform newTarget)
    {
        if (debugThis)
        {
            // A null target is logged as "null", and the log entry is attached to this object
            // instead of the target.
            Debug.Log(string.Format("SetTarget ( newTarget: {0} )", newTarget != null ? newTarget.name : "null"), newTarget != null ? newTarget.gameObject : gameObject);
        }
        GetFocusPuller.target = newTarget;
    }
}
