// Stand-in for the Unity engine's input, GUI events and time: the host holds and releases keys and sets axes.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None, Escape, UpArrow, DownArrow, LeftAlt, RightAlt,
        JoystickButton0, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton6, JoystickButton13, JoystickButton14
    }

    public static class Input
    {
        // A key is down or up only in the frame in which it went down or up.
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    }

    public enum EventType { Repaint, KeyDown }

    public class Event
    {
        public static Event current;
        public KeyCode keyCode;
        public EventType type;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }
}
