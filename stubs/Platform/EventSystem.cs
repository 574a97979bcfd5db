// Stand-in for UnityEngine.EventSystems' EventSystem (Unity can't run here): the scene's EventSystem
// component becomes EventSystem.current when enabled; whether the pointer is over UI is what the host
// says (Host.pointerOverUi), and so is which object it selected (SetSelectedGameObject).
namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; private set; }

        public GameObject currentSelectedGameObject { get; private set; }

        public bool IsPointerOverGameObject()
        {
            return Host.pointerOverUi;
        }

        public void SetSelectedGameObject(GameObject selected)
        {
            currentSelectedGameObject = selected;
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
