// Stand-in for Unity's Input (not Unity itself). The host feeds it through Host.SetMouse/Press/Release/
// PressKey/ReleaseKey/Type/SetAxis; "Down"/"Up" are true during the frame after the change and cleared by Host.Step.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        Mouse0 = 323, Mouse1 = 324, Mouse2 = 325,
    }

    public sealed class Input
    {
        internal static Vector3 mouse;
        static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static string typed = "";

        // Mouse button i, KeyCode.Mouse<i> and the named button "Mouse<i>" are one control.
        internal static string KeyName(KeyCode k) => k >= KeyCode.Mouse0 && k <= KeyCode.Mouse2 ? "b:Mouse" + (k - KeyCode.Mouse0) : "k:" + k;
        static string Button(string n) => "b:" + n;
        static string MouseButton(int i) => "b:Mouse" + i;

        internal static void Press(string c) { if (held.Add(c)) down.Add(c); }
        internal static void Release(string c) { if (held.Remove(c)) up.Add(c); }
        internal static void EndFrame()
        {
            down.Clear(); up.Clear(); typed = "";
        }
        internal static void Reset() { EndFrame(); held.Clear(); axes.Clear(); mouse = Vector3.zero; }

        public static Vector3 mousePosition => mouse;
        public static string inputString => typed;
        public static bool GetMouseButton(int button) => held.Contains(MouseButton(button));
        public static bool GetMouseButtonUp(int button) => up.Contains(MouseButton(button));
        public static bool GetButton(string buttonName) => held.Contains(Button(buttonName));
        public static bool GetButtonDown(string buttonName) => down.Contains(Button(buttonName));
        public static bool GetButtonUp(string buttonName) => up.Contains(Button(buttonName));
        public static bool GetKeyDown(KeyCode key) => down.Contains(KeyName(key));
        /// <summary>
        /// An axis name that was never set gives 0 here, and an unknown button name gives false in
        /// the GetButton calls above; Unity throws an ArgumentException for names not set up in its
        /// input settings.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0f;
    }
}
