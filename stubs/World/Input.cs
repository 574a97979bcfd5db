// Stand-in for UnityEngine's Input and KeyCode (Unity can't run here): reads what the host class
// feeds (Host.KeyDown, Host.SetAxis, Host.SetMousePosition, Host.Click in HostWorld.cs).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static readonly HashSet<int> buttonsDown = new HashSet<int>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static Vector3 pointer;

        public static Vector3 mousePosition { get { return pointer; } }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return buttonsDown.Contains(button);
        }

        /// <summary>The value the host last set for this axis, 0 if never set.</summary>
        public static float GetAxis(string axisName)
        {
            float value;
            return axes.TryGetValue(axisName, out value) ? value : 0f;
        }
    }
}
