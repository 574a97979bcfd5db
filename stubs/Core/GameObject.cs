// Stand-in for UnityEngine.GameObject (Unity can't run here): components (RequireComponent first,
// a RectTransform replaces the Transform), activation with its messages, look-ups, SendMessage.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true;
        internal bool asset;
        internal bool dying;
        Transform transformField;

        /// <summary>
        /// Any int is accepted here, while Unity's layer setter rejects values outside 0 to 31.
        /// </summary>
        public int layer;
        /// <summary>
        /// Any string can be assigned here; Unity throws when the tag is not defined in its tag
        /// list.
        /// </summary>
        public string tag = "Untagged";
        public bool isStatic;

        public GameObject(string name) : this(typeof(Transform), name)
        {
        }

        public GameObject(string name, params Type[] components) : this(typeof(Transform), name)
        {
            foreach (Type t in components)
            {
                AddComponent(t);
            }
        }

        internal GameObject(Type transformType, string name)
        {
            objName = name;
            transformField = (Transform)Lifecycle.Create(transformType, this);
            components.Add(transformField);
            Lifecycle.objects.Add(this);
        }

        public Transform transform
        {
            get { return transformField; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return activeSelfField; }
        }

        public bool activeInHierarchy
        {
            get
            {
                Transform p = transformField.parentT;
                return activeSelfField && !dying && (p == null || p.gameObject.activeInHierarchy);
            }
        }

        // Part of a prefab asset (Host.NewPrefab): no messages, not found, not simulated.
        internal bool IsAsset
        {
            get
            {
                Transform t = transformField;
                while (t.parentT != null)
                {
                    t = t.parentT;
                }
                return t.gameObject.asset;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelfField != value)
            {
                activeSelfField = value;
                Lifecycle.Refresh(this);
                if (!value)
                {
                    Coroutine.StopDead();
                }
            }
        }

        /// <summary>
        /// A tag that is not defined simply compares false here, whereas Unity reports that the tag
        /// is not defined.
        /// </summary>
        public bool CompareTag(string value)
        {
            return tag == value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type == typeof(RectTransform) && !(transformField is RectTransform))
                {
                    ReplaceTransform();
                }
                return transformField;
            }
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (r.m_Type0 != null && !r.m_Type0.IsAbstract && GetComponent(r.m_Type0) == null)
                {
                    AddComponent(r.m_Type0);
                }
            }
            Component c = Lifecycle.Create(type, this);
            components.Add(c);
            Lifecycle.components.Add(c);
            Lifecycle.Refresh(c);
            return c;
        }

        void ReplaceTransform()
        {
            Transform old = transformField;
            var rt = (RectTransform)Lifecycle.Create(typeof(RectTransform), this);
            rt.parentT = old.parentT;
            rt.LocalPos = old.lp;
            rt.lr = old.lr;
            rt.ls = old.ls;
            rt.children.AddRange(old.children);
            foreach (Transform child in rt.children)
            {
                child.parentT = rt;
            }
            if (rt.parentT != null)
            {
                List<Transform> siblings = rt.parentT.children;
                siblings[siblings.IndexOf(old)] = rt;
            }
            components[0] = rt;
            transformField = rt;
            old.destroyed = true;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    return t;
                }
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            return components.Find(type.IsInstanceOfType);
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T[] found = GetComponentsInChildren<T>(includeInactive);
            return found.Length > 0 ? found[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            Collect(found, includeInactive);
            return found.ToArray();
        }

        /// <summary>
        /// No activity check is made, so a component on an inactive object in the parent chain is
        /// returned too; Unity's GetComponentInParent by default returns only components on active
        /// objects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transformField; t != null; t = t.parentT)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default(T);
        }

        // Depth first, this object first; inactive objects only when asked.
        void Collect<T>(List<T> found, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                return;
            }
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    found.Add(t);
                }
            }
            foreach (Transform child in transformField.children)
            {
                child.gameObject.Collect(found, includeInactive);
            }
        }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                received |= !c.destroyed && Lifecycle.Send(c, methodName, value, true);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError(string.Format("SendMessage {0} has no receiver!", methodName), this);
            }
        }
    }
}
