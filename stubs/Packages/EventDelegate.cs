// Stand-in for the UIEventDelegate package (EventDelegate, ReorderableEventList), which can't be had
// here: an inspector-set call of a named method (with its inspector-set arguments, if any) on a behaviour,
// run by reflection.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace UIEventDelegate
{
    [Serializable]
    public class EventDelegate
    {
        public MonoBehaviour target;
        public string methodName;
        // The argument values picked in the inspector for a method that takes some (an enum, a number); none for a parameterless one.
        public object[] parameters = new object[0];

        public EventDelegate()
        {
        }

        public EventDelegate(MonoBehaviour target, string methodName)
        {
            this.target = target;
            this.methodName = methodName;
        }

        /// <summary>Calls the method (any access level, base classes too); nothing for a missing or destroyed target.</summary>
        public void Execute()
        {
            if (target == null)
            {
                return;
            }
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(methodName ?? string.Empty, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.GetTypeArray(parameters), null);
                if (method != null)
                {
                    method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, parameters.Length == 0 ? null : parameters, null);
                    return;
                }
            }
            Debug.LogError(string.Format("EventDelegate: {0} has no method {1}()", target.GetType().Name, methodName), target);
        }

        public static void Execute(List<EventDelegate> list)
        {
            if (list == null)
            {
                return;
            }
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] != null)
                {
                    list[i].Execute();
                }
            }
        }
    }
}

// src uses it with no using of UIEventDelegate, so it sits in the global namespace.
[Serializable]
public class ReorderableEventList
{
    public List<UIEventDelegate.EventDelegate> List = new List<UIEventDelegate.EventDelegate>();
}
