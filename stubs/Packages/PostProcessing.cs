// Stand-in for the post-processing stack's utilities (UnityEngine.PostProcessing.Utilities), which
// can't be had here: nothing is rendered, so the components only hold what scripts set on them.
namespace UnityEngine.PostProcessing.Utilities
{
    public class PostProcessingController : MonoBehaviour
    {
        public bool controlDepthOfField;
        public bool enableDepthOfField;
    }

    public class FocusPuller : MonoBehaviour
    {
        public Transform target;
    }
}
