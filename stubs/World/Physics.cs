// Stand-in for UnityEngine's physics types (Unity can't run here): Collider, BoxCollider, Collision,
// RaycastHit, LayerMask and the Physics queries, all on world-space axis-aligned boxes. The per-frame
// step that sends trigger and collision messages is in HostWorld.cs.
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger;

        /// <summary>World-space box; the base collider has none of its own.</summary>
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

        /// <summary>The world AABB of a local box placed, rotated and scaled by t and its parents.</summary>
        internal static Bounds WorldBox(Transform t, Vector3 center, Vector3 size)
        {
            Bounds box = new Bounds(t.TransformPoint(center), Vector3.zero);
            for (int i = 0; i < 8; i++)
            {
                Vector3 corner = new Vector3((i & 1) == 0 ? -0.5f : 0.5f, (i & 2) == 0 ? -0.5f : 0.5f, (i & 4) == 0 ? -0.5f : 0.5f);
                box.Encapsulate(t.TransformPoint(center + Vector3.Scale(size, corner)));
            }
            return box;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        public override Bounds bounds { get { return WorldBox(transform, center, size); } }
    }

    /// <summary>
    /// This stub's Collision carries only the other collider. Unity's Collision also reports
    /// contacts, impulse and relative velocity.
    /// </summary>
    public class Collision
    {
        internal Collision(Collider other)
        {
            collider = other;
        }

        public Collider collider { get; private set; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    /// <summary>
    /// This stub's hit holds only point and collider. Unity's RaycastHit also gives distance,
    /// normal and more.
    /// </summary>
    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }
        public Collider collider { get; internal set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    [System.Serializable]
    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
    }

    public static class Physics
    {
        public const int AllLayers = -1;
        public const int DefaultRaycastLayers = ~(1 << 2); // all but "Ignore Raycast"

        internal static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>(new PairComparer());

        /// <summary>Enabled colliders on active scene objects (prefab assets are not found).</summary>
        internal static List<Collider> Active()
        {
            List<Collider> list = new List<Collider>();
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                if (c.enabled)
                {
                    list.Add(c);
                }
            }
            return list;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            return Raycast(ray, out hitInfo, float.PositiveInfinity);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            return Cast(ray, maxDistance, DefaultRaycastLayers, out hitInfo);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
        {
            RaycastHit hit;
            return Cast(new Ray(origin, direction), maxDistance, layerMask, out hit);
        }

        /// <summary>Nearest box the ray enters within maxDistance; boxes holding the origin are skipped, as in Unity.</summary>
        static bool Cast(Ray ray, float maxDistance, int layerMask, out RaycastHit hit)
        {
            hit = new RaycastHit();
            float best = float.PositiveInfinity;
            foreach (Collider c in Active())
            {
                float d;
                if ((layerMask & (1 << c.gameObject.layer)) == 0 || !c.bounds.IntersectRay(ray, out d) || d < 0f || d > maxDistance || d >= best)
                {
                    continue;
                }
                best = d;
                hit = new RaycastHit { point = ray.GetPoint(d), collider = c };
            }
            return hit.collider != null;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers)
        {
            List<Collider> result = new List<Collider>();
            foreach (Collider c in Active())
            {
                // This tests the collider's world axis-aligned box, so a rotated box can reach
                // farther here than in Unity, which tests the collider's own shape.
                if ((layerMask & (1 << c.gameObject.layer)) != 0 && (c.bounds.ClosestPoint(position) - position).sqrMagnitude <= radius * radius)
                {
                    result.Add(c);
                }
            }
            return result.ToArray();
        }

        public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore = true)
        {
            if (ignore)
            {
                ignored.Add((collider1, collider2));
            }
            else
            {
                ignored.Remove((collider1, collider2));
            }
        }

        /// <summary>Unordered pairs of colliders, by reference (a destroyed collider still names its pair).</summary>
        internal sealed class PairComparer : IEqualityComparer<(Collider, Collider)>
        {
            public bool Equals((Collider, Collider) a, (Collider, Collider) b)
            {
                return (ReferenceEquals(a.Item1, b.Item1) && ReferenceEquals(a.Item2, b.Item2))
                    || (ReferenceEquals(a.Item1, b.Item2) && ReferenceEquals(a.Item2, b.Item1));
            }

            public int GetHashCode((Collider, Collider) p)
            {
                return RuntimeHelpers.GetHashCode(p.Item1) + RuntimeHelpers.GetHashCode(p.Item2);
            }
        }
    }
}
