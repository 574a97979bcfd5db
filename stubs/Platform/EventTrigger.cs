// Stand-in for UnityEngine.EventSystems' EventTrigger and PhysicsRaycaster (Unity can't run here): a
// click of the pointer on a 3D collider, seen through the camera that holds the PhysicsRaycaster, runs
// the PointerClick entries of the EventTrigger on the clicked object or its parents.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    public enum EventTriggerType
    {
        PointerClick,
    }

    public class BaseEventData
    {
    }

    public class EventTrigger : MonoBehaviour
    {
        [Serializable]
        public class TriggerEvent : UnityEvent<BaseEventData>
        {
        }

        [Serializable]
        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }

        public List<Entry> triggers = new List<Entry>();

        public void OnPointerClick(BaseEventData eventData)
        {
            foreach (Entry entry in triggers)
            {
                if (entry.eventID == EventTriggerType.PointerClick)
                {
                    entry.callback.Invoke(eventData);
                }
            }
        }
    }

    [RequireComponent(typeof(Camera))]
    public class PhysicsRaycaster : MonoBehaviour
    {
        void Update()
        {
            if (!Input.GetMouseButtonDown(0) || EventSystem.current == null || EventSystem.current.IsPointerOverGameObject())
            {
                return;
            }
            RaycastHit hit;
            if (Physics.Raycast(GetComponent<Camera>().ScreenPointToRay(Input.mousePosition), out hit))
            {
                EventTrigger trigger = hit.transform.GetComponentInParent<EventTrigger>();
                if (trigger != null && trigger.isActiveAndEnabled)
                {
                    trigger.OnPointerClick(new BaseEventData());
                }
            }
        }
    }
}
