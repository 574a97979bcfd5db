// Stand-in for Unity's player loop internals (Unity can't run here): the scene registry, messages
// found by reflection (any access level, base classes too), Awake/OnEnable/OnDisable as objects
// change state, Start/Update/LateUpdate passes, and Destroy. Exceptions in messages are logged.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Lifecycle
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Component> pendingStart = new List<Component>();
        internal static GameObject adding;
        static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();

        internal static Component Create(Type type, GameObject owner)
        {
            GameObject outer = adding;
            adding = owner;
            try
            {
                return (Component)Activator.CreateInstance(type, true);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
            finally
            {
                adding = outer;
            }
        }

        static MethodInfo Find(Type type, string name, bool withArg)
        {
            if (methods.TryGetValue((type, name, withArg), out MethodInfo found))
            {
                return found;
            }
            for (Type t = type; found == null && t != null && t != typeof(Component); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == (withArg ? 1 : 0))
                    {
                        found = m;
                        break;
                    }
                }
            }
            methods[(type, name, withArg)] = found;
            return found;
        }

        // Calls the message on c; with allowArg a one-parameter method gets value. False if none.
        internal static bool Send(Component c, string name, object value = null, bool allowArg = false)
        {
            MethodInfo m = allowArg ? Find(c.GetType(), name, true) : null;
            object[] args = null;
            if (m != null)
            {
                args = new object[] { value };
            }
            else
            {
                m = Find(c.GetType(), name, false);
            }
            if (m == null)
            {
                return false;
            }
            try
            {
                object result = m.Invoke(c, args);
                if (result is IEnumerator routine && c is MonoBehaviour mb)
                {
                    mb.StartCoroutine(routine);
                }
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e, c);
            }
            return true;
        }

        internal static void Refresh(GameObject g)
        {
            foreach (Component c in g.components.ToArray())
            {
                Refresh(c);
            }
            foreach (Transform child in g.transform.children.ToArray())
            {
                Refresh(child.gameObject);
            }
        }

        // Brings one component's messages up to date with its object's state.
        internal static void Refresh(Component c)
        {
            if (c.destroyed || c is Transform)
            {
                return;
            }
            bool inScene = c.go.activeInHierarchy && !c.go.IsAsset;
            if (inScene && !c.awoken)
            {
                c.awoken = true;
                Send(c, "Awake");
                if (c.destroyed)
                {
                    return;
                }
                inScene = c.go.activeInHierarchy && !c.go.IsAsset;
            }
            bool live = inScene && !(c is Behaviour b && !b.enabled);
            if (live && !c.live)
            {
                c.live = true;
                if (!c.started && !c.startQueued)
                {
                    c.startQueued = true;
                    pendingStart.Add(c);
                }
                Send(c, "OnEnable");
            }
            else if (!live && c.live)
            {
                c.live = false;
                Send(c, "OnDisable");
            }
        }

        internal static void RunStarts()
        {
            Component[] queue = pendingStart.ToArray();
            pendingStart.Clear();
            foreach (Component c in queue)
            {
                c.startQueued = false;
                if (!c.destroyed && c.live && !c.started)
                {
                    c.started = true;
                    Send(c, "Start");
                }
            }
        }

        internal static void Run(string message)
        {
            foreach (Component c in components.ToArray())
            {
                if (c.live && c.started && !c.destroyed)
                {
                    Send(c, message);
                }
            }
        }

        /// <summary>
        /// Destruction here is immediate: OnDisable/OnDestroy run and the object tests as null at
        /// once. Unity's Object.Destroy defers this until after the current Update loop of the same
        /// frame.
        /// </summary>
        internal static void Destroy(Object obj)
        {
            if ((object)obj == null || obj.destroyed)
            {
                return;
            }
            if (obj is GameObject g)
            {
                g.dying = true;
                Refresh(g);
                var all = new List<GameObject>();
                Collect(g, all);
                foreach (GameObject x in all)
                {
                    foreach (Component c in x.components.ToArray())
                    {
                        if (c.awoken && !c.destroyed)
                        {
                            Send(c, "OnDestroy");
                        }
                    }
                }
                g.transform.parentT?.children.Remove(g.transform);
                g.transform.parentT = null;
                foreach (GameObject x in all)
                {
                    x.destroyed = true;
                    objects.Remove(x);
                    foreach (Component c in x.components)
                    {
                        c.destroyed = true;
                        components.Remove(c);
                    }
                }
            }
            else if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not allowed.", obj);
                return;
            }
            else if (obj is Component c)
            {
                if (c.live)
                {
                    c.live = false;
                    Send(c, "OnDisable");
                }
                if (c.awoken)
                {
                    Send(c, "OnDestroy");
                }
                c.destroyed = true;
                c.go.components.Remove(c);
                components.Remove(c);
            }
            else
            {
                obj.destroyed = true;
            }
            Coroutine.StopDead();
        }

        static void Collect(GameObject g, List<GameObject> all)
        {
            all.Add(g);
            foreach (Transform child in g.transform.children)
            {
                Collect(child.gameObject, all);
            }
        }

        // Host.Reset/DestroyAll: destroys every root (prefab assets too when withAssets).
        internal static void DestroyAll(bool withAssets)
        {
            // Repeated, as OnDisable/OnDestroy may create objects.
            for (int pass = 0; pass < 3; pass++)
            {
                foreach (GameObject g in objects.ToArray())
                {
                    if (g.transform.parentT == null && (withAssets || !g.asset))
                    {
                        Destroy(g);
                    }
                }
            }
        }
    }
}
