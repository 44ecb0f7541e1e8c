// Stand-in for the engine's Input (UnityEngine): reads a device state that the host sets through
// Input.device, working out Down and Up from the previous frame. Written for this project's scripts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>The input device as the host holds it: keys, buttons and axes by the project's names, mouse and tilt.</summary>
    public class InputDevice
    {
        internal readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal readonly HashSet<string> buttons = new HashSet<string>();
        internal readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal readonly bool[] mouse = new bool[3];
        public Vector3 mousePosition;
        public Vector3 acceleration;

        public void Press(KeyCode key) { keys.Add(key); }
        public void Release(KeyCode key) { keys.Remove(key); }
        public void Press(string buttonOrKey)
        {
            // A name can be a key and one of the project's buttons at once ("L"): it holds both.
            if (Input.TryKey(buttonOrKey, out KeyCode k) && !buttonOrKey.StartsWith("Button")) keys.Add(k);
            buttons.Add(buttonOrKey);
        }
        public void Release(string buttonOrKey)
        {
            if (Input.TryKey(buttonOrKey, out KeyCode k)) keys.Remove(k);
            buttons.Remove(buttonOrKey);
        }
        public void SetAxis(string axis, float value) { axes[axis] = Mathf.Clamp(value, -1f, 1f); }
        public void SetMouseButton(int button, bool down) { mouse[button] = down; }
    }

    public static class Input
    {
        public static InputDevice device = new InputDevice();
        static HashSet<KeyCode> keysNow = new HashSet<KeyCode>(), keysBefore = new HashSet<KeyCode>();
        static HashSet<string> buttonsNow = new HashSet<string>(), buttonsBefore = new HashSet<string>();
        static bool[] mouseNow = new bool[3], mouseBefore = new bool[3];
        static readonly Dictionary<string, float> axesNow = new Dictionary<string, float>();
        static readonly Dictionary<string, float> smoothed = new Dictionary<string, float>();

        internal static void Reset()
        {
            device = new InputDevice();
            keysNow.Clear(); keysBefore.Clear(); buttonsNow.Clear(); buttonsBefore.Clear();
            mouseNow = new bool[3]; mouseBefore = new bool[3]; axesNow.Clear(); smoothed.Clear();
        }

        internal static void NextFrame()
        {
            keysBefore = keysNow; keysNow = new HashSet<KeyCode>(device.keys);
            buttonsBefore = buttonsNow; buttonsNow = new HashSet<string>(device.buttons);
            mouseBefore = mouseNow; mouseNow = (bool[])device.mouse.Clone();
            axesNow.Clear();
            foreach (var a in device.axes) axesNow[a.Key] = a.Value;
            // The keyboard drives the keyboard axes, as the engine's default input settings do.
            KeyAxis("Horizontal", KeyCode.RightArrow, KeyCode.LeftArrow, KeyCode.D, KeyCode.A);
            KeyAxis("Vertical", KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.W, KeyCode.S);
            KeyAxis("QE", KeyCode.E, KeyCode.Q, KeyCode.None, KeyCode.None);
            if (keysNow.Contains(KeyCode.Space)) buttonsNow.Add("Jump");
        }

        static void KeyAxis(string axis, KeyCode plus, KeyCode minus, KeyCode plus2, KeyCode minus2)
        {
            if (device.axes.ContainsKey(axis)) return;
            float v = (keysNow.Contains(plus) || keysNow.Contains(plus2) ? 1f : 0f) - (keysNow.Contains(minus) || keysNow.Contains(minus2) ? 1f : 0f);
            if (v != 0f) axesNow[axis] = v;
        }

        internal static bool TryKey(string name, out KeyCode key)
        {
            key = KeyCode.None;
            if (string.IsNullOrEmpty(name)) return false;
            switch (name)
            {
                case "space": key = KeyCode.Space; return true;
                case "escape": key = KeyCode.Escape; return true;
                case "return": case "enter": key = KeyCode.Return; return true;
                case "left shift": key = KeyCode.LeftShift; return true;
                case "right shift": key = KeyCode.RightShift; return true;
                case "left ctrl": key = KeyCode.LeftControl; return true;
                case "up": key = KeyCode.UpArrow; return true;
                case "down": key = KeyCode.DownArrow; return true;
                case "left": key = KeyCode.LeftArrow; return true;
                case "right": key = KeyCode.RightArrow; return true;
                case "tab": key = KeyCode.Tab; return true;
                case "caps lock": key = KeyCode.CapsLock; return true;
            }
            if (name.Length == 1 && char.IsLetterOrDigit(name[0]))
                return Enum.TryParse(char.IsDigit(name[0]) ? "Alpha" + name : name.ToUpperInvariant(), out key);
            return Enum.TryParse(name, true, out key);
        }
        static KeyCode Key(string name)
        {
            if (!TryKey(name, out KeyCode k)) throw new ArgumentException("Input Key named: " + name + " is unknown");
            return k;
        }

        public static bool GetKey(KeyCode key) { return keysNow.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return keysNow.Contains(key) && !keysBefore.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return !keysNow.Contains(key) && keysBefore.Contains(key); }
        public static bool GetKey(string name) { return GetKey(Key(name)); }
        public static bool GetKeyDown(string name) { return GetKeyDown(Key(name)); }
        public static bool GetKeyUp(string name) { return GetKeyUp(Key(name)); }

        /// <summary>
        /// Any button name that the host has not pressed gives false here. Unity instead throws an
        /// ArgumentException for a button that is not set up in the Input Manager.
        /// </summary>
        public static bool GetButton(string name) { return buttonsNow.Contains(name); }
        public static bool GetButtonDown(string name) { return buttonsNow.Contains(name) && !buttonsBefore.Contains(name); }
        public static bool GetButtonUp(string name) { return !buttonsNow.Contains(name) && buttonsBefore.Contains(name); }

        /// <summary>
        /// An axis that has no value this frame, or whose name was never set, gives 0 here. Unity
        /// instead throws an ArgumentException for an axis that is not set up in the Input Manager.
        /// </summary>
        public static float GetAxisRaw(string name) { return axesNow.TryGetValue(name, out float v) ? v : 0f; }
        /// <summary>
        /// Returns the raw value with no smoothing. In Unity, GetAxis eases keyboard-driven axes
        /// toward their target by the Input Manager's gravity and sensitivity.
        /// </summary>
        public static float GetAxis(string name) { return GetAxisRaw(name); }

        public static bool GetMouseButton(int button) { return mouseNow[button]; }
        public static bool GetMouseButtonDown(int button) { return mouseNow[button] && !mouseBefore[button]; }
        public static bool GetMouseButtonUp(int button) { return !mouseNow[button] && mouseBefore[button]; }
        public static Vector3 mousePosition { get { return device.mousePosition; } }
        public static Vector3 acceleration { get { return device.acceleration; } }
    }

    /// <summary>
    /// Holds only a small part of the members of Unity's KeyCode.
    /// </summary>
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127, UpArrow = 273, DownArrow, RightArrow, LeftArrow,
        CapsLock = 301, RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
        Mouse0 = 323, Mouse1, Mouse2,
        JoystickButton0 = 330, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4, JoystickButton5,
        Joystick1Button0 = 350, Joystick1Button1, Joystick1Button2, Joystick1Button3, Joystick1Button4, Joystick1Button5,
        Joystick2Button0 = 370, Joystick2Button1, Joystick2Button2, Joystick2Button3, Joystick2Button4, Joystick2Button5,
    }
}
