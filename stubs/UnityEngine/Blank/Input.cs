// Stand-in for the Unity engine: Input as state the host sets (nothing is pressed unless the host says so).
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Input
    {
        private static readonly Dictionary<KeyCode, int> s_KeyDownFrame = new Dictionary<KeyCode, int>();
        private static readonly Dictionary<KeyCode, int> s_KeyUpFrame = new Dictionary<KeyCode, int>();
        private static readonly HashSet<KeyCode> s_KeysHeld = new HashSet<KeyCode>();
        private static readonly HashSet<int> s_ButtonsHeld = new HashSet<int>();
        private static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();

        // Set by the host: the pointer in screen pixels from the bottom left.
        public static Vector3 mousePosition { get; set; }

        public static bool GetKey(KeyCode key)
        {
            return s_KeysHeld.Contains(key);
        }

        // True during the frame after the host pressed the key.
        public static bool GetKeyDown(KeyCode key)
        {
            int frame;
            return s_KeyDownFrame.TryGetValue(key, out frame) && frame == Time.frameCount;
        }

        public static bool GetKeyUp(KeyCode key)
        {
            int frame;
            return s_KeyUpFrame.TryGetValue(key, out frame) && frame == Time.frameCount;
        }

        public static bool GetMouseButton(int button)
        {
            return s_ButtonsHeld.Contains(button);
        }

        public static float GetAxis(string axisName)
        {
            float value;
            return s_Axes.TryGetValue(axisName, out value) ? value : 0f;
        }

        // Host side: press (true) or release (false) a key; GetKeyDown/GetKeyUp see it in the next frame.
        public static void SetKey(KeyCode key, bool down)
        {
            if (down && s_KeysHeld.Add(key))
            {
                s_KeyDownFrame[key] = Time.frameCount + 1;
            }
            else if (!down && s_KeysHeld.Remove(key))
            {
                s_KeyUpFrame[key] = Time.frameCount + 1;
            }
        }

        // Host side: hold (true) or release (false) a mouse button (0 left, 1 right, 2 middle).
        public static void SetMouseButton(int button, bool down)
        {
            if (down)
            {
                s_ButtonsHeld.Add(button);
            }
            else
            {
                s_ButtonsHeld.Remove(button);
            }
        }

        // Host side: the value GetAxis reports for the axis ("Horizontal", "Mouse X", ...).
        public static void SetAxis(string axisName, float value)
        {
            s_Axes[axisName] = value;
        }
    }
}
