// Stand-in for the Unity engine's Input: the host sets the axes, keys and cursor.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        private static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        /// <summary>
        /// The cursor, in screen pixels.
        /// </summary>
        public static Vector3 mousePosition { get; set; }

        /// <summary>
        /// An axis the host never set reads 0.
        /// </summary>
        public static float GetAxisRaw(string axisName)
        {
            return axes.TryGetValue(axisName, out float value) ? value : 0f;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        /// <summary>
        /// Holds the axis at value until it is set again.
        /// </summary>
        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }

        /// <summary>
        /// The key is down in the next frame, and released at its end.
        /// </summary>
        public static void PressKey(KeyCode key)
        {
            keysDown.Add(key);
        }

        internal static void Release()
        {
            keysDown.Clear();
        }
    }
}
