/*
 * Base for camera-side effects. It requires a Camera and a PostProcessingController on the same
 * object and exposes both through properties that fetch each component on first use and cache it.
 * DepthOfField uses the controller property to turn its effect on.
 */
using UnityEngine;
using UnityEngine.PostProcessing.Utilities;

[RequireComponent(typeof(Camera))]
[RequireComponent(typeof(PostProcessingController))]
public class PostProcessingControllerBase : GameObjectBase
{
    Camera uCamera;
    PostProcessingController uPostProcessingController;

    public Camera GetCamera
    {
        get
        {
            if (!uCamera)
            {
                uCamera = GetComponent<Camera>();
            }
            return uCamera;
        }
    }

    public PostProcessingController GetPostProcessingController
    {
        get
        {
            if (!uPostProcessingController)
            {
                uPostProcessingController = GetComponent<PostProcessingController>();
            }
            return uPostProcessingController;
        }
    }
}
