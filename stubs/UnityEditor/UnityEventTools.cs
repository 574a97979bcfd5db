// Stand-in for UnityEditor.Events.UnityEventTools (Unity can't run here): what the editor writes into
// a scene or prefab when a method is picked for an event; the example's scene uses it.
using UnityEngine.Events;

namespace UnityEditor.Events
{
    public static class UnityEventTools
    {
        // The call's target must be a UnityEngine.Object; it is kept as a target and a method name.
        public static void AddPersistentListener(UnityEventBase unityEvent, UnityAction call)
        {
            unityEvent.persistentCalls.Add(new PersistentCall { target = (UnityEngine.Object)call.Target, methodName = call.Method.Name });
        }
    }
}
