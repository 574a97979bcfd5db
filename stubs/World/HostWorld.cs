// Stand-in for what Unity's physics and input systems do each frame (Unity can't run here): the
// host's input feed and the physics step of Host.Step(), on the box bounds of Physics.cs.
using System.Collections.Generic;

namespace UnityEngine
{
    public static partial class Host
    {
        static readonly HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>();
        static readonly HashSet<int> pendingClicks = new HashSet<int>();
        static readonly List<(Collider, Collider)> triggerPairs = new List<(Collider, Collider)>();

        /// <summary>Solids count as touching within Unity's default contact offset.</summary>
        const float ContactOffset = 0.01f;

        /// <summary>Input.GetKeyDown(key) is true during the next Step() only.</summary>
        public static void KeyDown(KeyCode key)
        {
            pendingKeys.Add(key);
        }

        /// <summary>Input.GetAxis(name) returns value until it is set again.</summary>
        public static void SetAxis(string name, float value)
        {
            Input.axes[name] = value;
        }

        /// <summary>The pointer in pixels from the bottom-left corner of the screen.</summary>
        public static void SetMousePosition(Vector3 position)
        {
            Input.pointer = position;
        }

        /// <summary>Input.GetMouseButtonDown(button) is true during the next Step() only.</summary>
        public static void Click(int button = 0)
        {
            pendingClicks.Add(button);
        }

        static partial void BeginFrameInput()
        {
            Input.keysDown.UnionWith(pendingKeys);
            Input.buttonsDown.UnionWith(pendingClicks);
            pendingKeys.Clear();
            pendingClicks.Clear();
        }

        static partial void EndFrameInput()
        {
            Input.keysDown.Clear();
            Input.buttonsDown.Clear();
        }

        static partial void ResetWorld()
        {
            pendingKeys.Clear();
            pendingClicks.Clear();
            Input.keysDown.Clear();
            Input.buttonsDown.Clear();
            Input.axes.Clear();
            Input.pointer = Vector3.zero;
            Physics.ignored.Clear();
            triggerPairs.Clear();
        }

        /// <summary>
        /// OnTriggerEnter/OnTriggerExit to both objects when a pair with a trigger starts/stops
        /// overlapping (also when one side is disabled, deactivated or destroyed), and
        /// OnCollisionStay to both while two solids touch. Each gets the other's collider.
        /// </summary>
        static partial void StepPhysics()
        {
            List<Collider> colliders = Physics.Active();
            HashSet<Collider> live = new HashSet<Collider>(colliders);
            // Unity forgets IgnoreCollision once a collider is deactivated or disabled.
            Physics.ignored.RemoveWhere(p => !live.Contains(p.Item1) || !live.Contains(p.Item2));

            Bounds[] boxes = new Bounds[colliders.Count];
            for (int i = 0; i < colliders.Count; i++)
            {
                boxes[i] = colliders[i].bounds;
            }
            List<(Collider, Collider)> triggers = new List<(Collider, Collider)>();
            List<(Collider, Collider)> touching = new List<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (a.gameObject == b.gameObject || Physics.ignored.Contains((a, b)))
                    {
                        continue;
                    }
                    if (a.isTrigger || b.isTrigger)
                    {
                        // Triggers need a real overlap: boxes that merely share a face stay apart.
                        if (Overlap(boxes[i], boxes[j], -0.0001f))
                        {
                            triggers.Add((a, b));
                        }
                    }
                    else if (Overlap(boxes[i], boxes[j], ContactOffset))
                    {
                        touching.Add((a, b));
                    }
                }
            }

            Physics.PairComparer comparer = new Physics.PairComparer();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>(triggers, comparer);
            foreach ((Collider a, Collider b) in triggerPairs.ToArray())
            {
                if (!now.Contains((a, b)))
                {
                    triggerPairs.Remove((a, b));
                    Send(a, "OnTriggerExit", b);
                    Send(b, "OnTriggerExit", a);
                }
            }
            HashSet<(Collider, Collider)> before = new HashSet<(Collider, Collider)>(triggerPairs, comparer);
            foreach ((Collider a, Collider b) in triggers)
            {
                if (!before.Contains((a, b)))
                {
                    triggerPairs.Add((a, b));
                    Send(a, "OnTriggerEnter", b);
                    Send(b, "OnTriggerEnter", a);
                }
            }
            foreach ((Collider a, Collider b) in touching)
            {
                if (a && b)
                {
                    a.gameObject.SendMessage("OnCollisionStay", new Collision(b), SendMessageOptions.DontRequireReceiver);
                    b.gameObject.SendMessage("OnCollisionStay", new Collision(a), SendMessageOptions.DontRequireReceiver);
                }
            }
        }

        static bool Overlap(Bounds a, Bounds b, float margin)
        {
            Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
            return amin.x <= bmax.x + margin && bmin.x <= amax.x + margin
                && amin.y <= bmax.y + margin && bmin.y <= amax.y + margin
                && amin.z <= bmax.z + margin && bmin.z <= amax.z + margin;
        }

        /// <summary>Sends to the receiver's object unless it has been destroyed meanwhile.</summary>
        static void Send(Collider receiver, string message, Collider other)
        {
            if (receiver)
            {
                receiver.gameObject.SendMessage(message, other, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
