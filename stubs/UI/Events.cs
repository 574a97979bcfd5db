// Stand-in for UnityEngine.Events (Unity can't run here): UnityAction and UnityEvent with AddListener
// and Invoke. Runtime listeners sit in a delegate field, which Instantiate does not copy, so they stay
// behind on the original, as in Unity; persistent calls (a target and a method name, what a scene
// file holds) are serialized, so a clone keeps them, pointing at its own objects.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    public class PersistentCall
    {
        public Object target;
        public string methodName;
    }

    [Serializable]
    public abstract class UnityEventBase
    {
        public List<PersistentCall> persistentCalls = new List<PersistentCall>();

        // Calls each persistent method with no arguments, skipping a destroyed target.
        protected void InvokePersistent()
        {
            foreach (PersistentCall call in persistentCalls)
            {
                if (call.target)
                {
                    call.target.GetType().GetMethod(call.methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null).Invoke(call.target, null);
                }
            }
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        UnityAction calls;

        public void AddListener(UnityAction call)
        {
            calls += call;
        }

        public void Invoke()
        {
            InvokePersistent();
            if (calls != null)
            {
                calls();
            }
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        UnityAction<T0> calls;

        public void AddListener(UnityAction<T0> call)
        {
            calls += call;
        }

        public void RemoveListener(UnityAction<T0> call)
        {
            calls -= call;
        }

        public void Invoke(T0 arg0)
        {
            InvokePersistent();
            if (calls != null)
            {
                calls(arg0);
            }
        }
    }
}
