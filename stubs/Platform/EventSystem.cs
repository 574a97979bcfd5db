// Stand-in for UnityEngine.EventSystems' EventSystem (Unity can't run here): the scene's EventSystem
// component becomes EventSystem.current when enabled; whether the pointer is over UI is what the host
// says (Host.pointerOverUi).
namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; private set; }

        public GameObject currentSelectedGameObject { get; }

        public bool IsPointerOverGameObject()
        {
            return Host.pointerOverUi;
        }

        void OnEnable()
        {
            current = this;
        }

        void OnDisable()
        {
            if (current == this)
            {
                current = null;
            }
        }
    }
}
