// Stand-in for the Lean Pool package (Lean.LeanPool), which can't be had here: Spawn reuses a
// despawned clone of the same prefab or instantiates one; Despawn (now or after a delay) sends
// OnDespawn, deactivates the clone and keeps it for reuse. Delays are stepped by Host.StepPackages.
using System.Collections.Generic;
using UnityEngine;

namespace Lean
{
    public static class LeanPool
    {
        // clone -> the prefab it was spawned from (spawned and despawned clones alike)
        static readonly Dictionary<GameObject, GameObject> prefabOf = new Dictionary<GameObject, GameObject>(ReferenceEqualityComparer.Instance);
        // prefab -> its despawned clones, ready for reuse
        static readonly Dictionary<GameObject, List<GameObject>> free = new Dictionary<GameObject, List<GameObject>>(ReferenceEqualityComparer.Instance);
        static readonly HashSet<GameObject> despawned = new HashSet<GameObject>(ReferenceEqualityComparer.Instance);
        static readonly List<(GameObject clone, float left)> pending = new List<(GameObject, float)>();

        public static GameObject Spawn(GameObject prefab)
        {
            return Spawn(prefab, Vector3.zero, Quaternion.identity, null);
        }

        public static GameObject Spawn(GameObject prefab, Vector3 position, Quaternion rotation, Transform parent = null)
        {
            if (prefab == null)
            {
                Debug.LogError("LeanPool.Spawn: the prefab is null");
                return null;
            }
            GameObject clone = null;
            if (free.TryGetValue(prefab, out List<GameObject> list))
            {
                while (clone == null && list.Count > 0)
                {
                    // A pooled clone may have been destroyed meanwhile; drop those.
                    clone = list[list.Count - 1];
                    list.RemoveAt(list.Count - 1);
                    despawned.Remove(clone);
                }
            }
            if (clone == null)
            {
                clone = Object.Instantiate(prefab, position, rotation, parent);
                prefabOf[clone] = prefab;
            }
            else
            {
                clone.transform.SetParent(parent, false);
                clone.transform.position = position;
                clone.transform.rotation = rotation;
            }
            clone.SetActive(true);
            clone.SendMessage("OnSpawn", null, SendMessageOptions.DontRequireReceiver);
            return clone;
        }

        /// <summary>Despawns now (delay 0) or after delay seconds of game time.</summary>
        public static void Despawn(GameObject clone, float delay = 0f)
        {
            if (clone == null)
            {
                return;
            }
            if (delay > 0f)
            {
                pending.Add((clone, delay));
                return;
            }
            if (despawned.Contains(clone))
            {
                return;
            }
            pending.RemoveAll(p => ReferenceEquals(p.clone, clone));
            if (!prefabOf.TryGetValue(clone, out GameObject prefab))
            {
                Debug.LogWarning(string.Format("LeanPool.Despawn: {0} was not spawned by the pool, destroying it", clone.name));
                Object.Destroy(clone);
                return;
            }
            clone.SendMessage("OnDespawn", null, SendMessageOptions.DontRequireReceiver);
            clone.SetActive(false);
            clone.transform.SetParent(null, false);
            if (!free.TryGetValue(prefab, out List<GameObject> list))
            {
                free[prefab] = list = new List<GameObject>();
            }
            list.Add(clone);
            despawned.Add(clone);
        }

        internal static void Step(float deltaTime)
        {
            List<GameObject> due = new List<GameObject>();
            for (int i = 0; i < pending.Count; i++)
            {
                // A small tolerance so that 1 s is 60 frames despite float sums.
                float left = pending[i].left - deltaTime;
                pending[i] = (pending[i].clone, left);
                if (left <= 0.0001f)
                {
                    due.Add(pending[i].clone);
                }
            }
            pending.RemoveAll(p => p.left <= 0.0001f);
            foreach (GameObject clone in due)
            {
                Despawn(clone);
            }
        }

        internal static void Reset()
        {
            prefabOf.Clear();
            free.Clear();
            despawned.Clear();
            pending.Clear();
        }
    }
}
