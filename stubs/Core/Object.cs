// Stand-in for UnityEngine.Object and ScriptableObject (Unity can't run here): the Unity null test
// (a destroyed object equals null and tests false), Destroy, FindObjectsOfType and Instantiate,
// which deep-clones a hierarchy and points references inside it at the clones.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
#pragma warning disable CS0660, CS0661 // == is Unity's null test; Equals stays reference equality
    public class Object
    {
        [NonSerialized] internal string objName = "";
        [NonSerialized] internal bool destroyed;

        public string name
        {
            get { return this is Component c ? c.gameObject.objName : objName; }
            set
            {
                if (this is Component c)
                {
                    c.gameObject.objName = value;
                }
                else
                {
                    objName = value;
                }
            }
        }

        static bool IsNull(Object o)
        {
            return (object)o == null || o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            return ReferenceEquals(a, b) || (IsNull(a) && IsNull(b));
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public override string ToString()
        {
            return string.Format("{0} ({1})", name, GetType().FullName);
        }

        /// <summary>
        /// Destruction takes effect during this call, with OnDisable and OnDestroy sent at once and
        /// the object testing as null right after; Unity's Object.Destroy defers the actual
        /// destruction until after the current Update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Lifecycle.Destroy(obj);
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o);
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            var found = new List<Object>();
            foreach (GameObject g in Lifecycle.objects)
            {
                if (!g.activeInHierarchy || g.IsAsset)
                {
                    continue;
                }
                if (type.IsInstanceOfType(g))
                {
                    found.Add(g);
                }
                foreach (Component c in g.components)
                {
                    if (type.IsInstanceOfType(c))
                    {
                        found.Add(c);
                    }
                }
            }
            return found.ToArray();
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Clone(original, null, false, Vector3.zero, Quaternion.identity);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return Clone(original, parent, true, position, rotation);
        }

        // The clone's hierarchy is built inactive, every field copied with references remapped,
        // then it is placed and activated (Awake/OnEnable run then).
        static T Clone<T>(T original, Transform parent, bool placed, Vector3 position, Quaternion rotation) where T : Object
        {
            if (IsNull(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject source = original is Component oc ? oc.gameObject : original as GameObject;
            if (source == null)
            {
                var copy = (Object)original.MemberwiseClone();
                CopyFields(original, copy, original.GetType(), typeof(Object), map);
                copy.objName = original.name + "(Clone)";
                return (T)copy;
            }
            var pairs = new List<Component>();
            GameObject root = CloneTree(source, map, pairs);
            for (int i = 0; i < pairs.Count; i += 2)
            {
                CopyFields(pairs[i], pairs[i + 1], pairs[i].GetType(), typeof(Component), map);
            }
            root.objName = source.name + "(Clone)";
            if (parent != null)
            {
                root.transform.SetParent(parent, false);
            }
            if (placed)
            {
                root.transform.position = position;
                root.transform.rotation = rotation;
            }
            root.activeSelfField = source.activeSelfField;
            Lifecycle.Refresh(root);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<object, object> map, List<Component> pairs)
        {
            var g = new GameObject(source.transform.GetType(), source.objName);
            g.activeSelfField = false;
            g.layer = source.layer;
            g.tag = source.tag;
            g.isStatic = source.isStatic;
            map[source] = g;
            map[source.transform] = g.transform;
            pairs.Add(source.transform);
            pairs.Add(g.transform);
            foreach (Component c in source.components)
            {
                if (!(c is Transform))
                {
                    Component copy = Lifecycle.Create(c.GetType(), g);
                    g.components.Add(copy);
                    Lifecycle.components.Add(copy);
                    map[c] = copy;
                    pairs.Add(c);
                    pairs.Add(copy);
                }
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject gc = CloneTree(child.gameObject, map, pairs);
                gc.activeSelfField = child.gameObject.activeSelfField;
                gc.transform.parentT = g.transform;
                g.transform.children.Add(gc.transform);
            }
            return g;
        }

        static readonly object Skip = new object();

        // Copies the fields declared from type up to (not including) stop, Unity-serialization style.
        static void CopyFields(object from, object to, Type type, Type stop, Dictionary<object, object> map)
        {
            for (Type t = type; t != null && t != stop && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Every instance field without NonSerialized is copied, private and readonly
                    // ones included; Unity's Instantiate carries over only serialized fields
                    // (public or SerializeField, not readonly), so the others keep their
                    // initializer values there.
                    if (!f.IsDefined(typeof(NonSerializedAttribute), false))
                    {
                        object v = CopyValue(f.GetValue(from), map);
                        if (v != Skip)
                        {
                            f.SetValue(to, v);
                        }
                    }
                }
            }
        }

        static bool Copyable(Type t)
        {
            return !typeof(Delegate).IsAssignableFrom(t) && (t.IsValueType || t == typeof(string)
                || typeof(Object).IsAssignableFrom(t) || IsSerializableClass(t));
        }

        static bool IsSerializableClass(Type t)
        {
            return t.IsClass && t.IsDefined(typeof(SerializableAttribute), false)
                && !(t.Namespace ?? "").StartsWith("System");
        }

        // Skip = keep the clone's own (initializer) value.
        static object CopyValue(object v, Dictionary<object, object> map)
        {
            // A null field stays null here, even one whose type is a serializable class, which
            // Unity's serializer would fill with a new instance.
            if (v == null || v is string || v.GetType().IsValueType)
            {
                return v;
            }
            if (v is Object o)
            {
                return map.TryGetValue(o, out object clone) ? clone : o;
            }
            // The map keeps shared instances and cycles, so two fields that point at one
            // serializable object still share one copy; Unity's serializer copies plain
            // serializable classes by value, giving each field its own instance.
            if (map.TryGetValue(v, out object done))
            {
                return done;
            }
            Type t = v.GetType();
            if (v is Array a && t.GetArrayRank() == 1 && Copyable(t.GetElementType()))
            {
                Array na = Array.CreateInstance(t.GetElementType(), a.Length);
                map[v] = na;
                for (int i = 0; i < a.Length; i++)
                {
                    object c = CopyValue(a.GetValue(i), map);
                    na.SetValue(c == Skip ? null : c, i);
                }
                return na;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && Copyable(t.GetGenericArguments()[0]))
            {
                var nl = (IList)Activator.CreateInstance(t);
                map[v] = nl;
                foreach (object item in (IList)v)
                {
                    object c = CopyValue(item, map);
                    nl.Add(c == Skip ? null : c);
                }
                return nl;
            }
            if (IsSerializableClass(t) && !(v is Delegate))
            {
                object n = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null
                    ? Activator.CreateInstance(t, true)
                    : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
                map[v] = n;
                CopyFields(v, n, t, null, map);
                return n;
            }
            return Skip;
        }
    }
#pragma warning restore CS0660, CS0661

    public class ScriptableObject : Object
    {
    }
}
