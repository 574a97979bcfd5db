// Stand-in for UnityEngine's Camera (Unity can't run here): Camera.main, the projection settings
// and ScreenPointToRay / WorldToScreenPoint over the whole screen (Screen.width x Screen.height), from
// the transform.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        float? fixedAspect;

        public bool orthographic;
        public float orthographicSize = 5f;
        public float fieldOfView = 60f; // vertical, degrees

        /// <summary>The first enabled camera whose object is tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera camera in FindObjectsOfType<Camera>())
                {
                    if (camera.enabled && camera.gameObject.activeInHierarchy && camera.gameObject.CompareTag("MainCamera"))
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        /// <summary>Width over height: the screen's unless set.</summary>
        public float aspect
        {
            get { return fixedAspect ?? (float)Screen.width / Screen.height; }
            set { fixedAspect = value; }
        }

        /// <summary>A ray through a pixel (x right, y up from the bottom-left corner).</summary>
        public Ray ScreenPointToRay(Vector3 pos)
        {
            float x = pos.x / Screen.width * 2f - 1f;
            float y = pos.y / Screen.height * 2f - 1f;
            Quaternion rotation = transform.rotation;
            if (orthographic)
            {
                Vector3 offset = new Vector3(x * orthographicSize * aspect, y * orthographicSize, 0f);
                return new Ray(transform.position + rotation * offset, rotation * Vector3.forward);
            }
            float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            return new Ray(transform.position, rotation * new Vector3(x * tan * aspect, y * tan, 1f));
        }

        /// <summary>The pixel a world point shows at (z: its depth in front of the camera); the inverse of ScreenPointToRay.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float x = orthographic ? p.x / (orthographicSize * aspect) : p.x / (p.z * tan * aspect);
            float y = orthographic ? p.y / orthographicSize : p.y / (p.z * tan);
            return new Vector3((x + 1f) * 0.5f * Screen.width, (y + 1f) * 0.5f * Screen.height, p.z);
        }
    }
}
