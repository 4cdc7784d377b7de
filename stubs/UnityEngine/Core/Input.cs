// Stand-in for Unity (not Unity): Input, keys and pointer fed by the host.
using System.Collections.Generic;
namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127, UpArrow = 273, DownArrow, RightArrow, LeftArrow,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
        Mouse0 = 323, Mouse1, Mouse2
    }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> s_down = new HashSet<KeyCode>(), s_pressed = new HashSet<KeyCode>(), s_released = new HashSet<KeyCode>();
        internal static void SetKey(KeyCode k, bool down)
        {
            if (down) { if (s_down.Add(k)) s_pressed.Add(k); }
            else if (s_down.Remove(k)) s_released.Add(k);
        }
        internal static void EndFrame() { s_pressed.Clear(); s_released.Clear(); }
        public static Vector3 mousePosition { get; set; }
        public static bool GetKey(KeyCode k) { return s_down.Contains(k); }
        public static bool GetKeyDown(KeyCode k) { return s_pressed.Contains(k); }
        public static bool GetKeyUp(KeyCode k) { return s_released.Contains(k); }
        public static bool GetMouseButton(int b) { return GetKey(KeyCode.Mouse0 + b); }
        public static bool GetMouseButtonDown(int b) { return GetKeyDown(KeyCode.Mouse0 + b); }
        public static bool GetMouseButtonUp(int b) { return GetKeyUp(KeyCode.Mouse0 + b); }
        /// <summary>
        /// Always 0 here, and GetTouch below returns an empty Touch for any index, while Unity
        /// counts real touches and rejects an index out of range.
        /// </summary>
        public static int touchCount { get { return 0; } }
        public static Touch GetTouch(int i) { return new Touch(); }
    }
}
