// Stand-in for the game engine: input, cursor, time, log and quitting, as the host sets them each frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode
    {
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        UpArrow, DownArrow, RightArrow, LeftArrow,
        Space, Escape, Return, LeftShift, RightShift
    }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>();
        static HashSet<KeyCode> previous = new HashSet<KeyCode>();
        static float mouseX;
        static float mouseY;
        static float scrollWheel;

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !previous.Contains(key);
        public static bool GetKeyUp(KeyCode key) => previous.Contains(key) && !held.Contains(key);

        public static float GetAxis(string axisName)
        {
            switch (axisName)
            {
                case "Mouse X": return mouseX;
                case "Mouse Y": return mouseY;
                case "Mouse ScrollWheel": return scrollWheel;
                default: throw new ArgumentException("Input Axis " + axisName + " is not setup");
            }
        }

        /// <summary>Holds these keys and axes for the frame; returns the keys that went down, in order.</summary>
        internal static List<KeyCode> BeginFrame(IEnumerable<KeyCode> keys, float x, float y, float scroll)
        {
            previous = held;
            held = new HashSet<KeyCode>(keys);
            mouseX = x;
            mouseY = y;
            scrollWheel = scroll;
            return keys.Distinct().Where(k => !previous.Contains(k)).ToList();
        }
    }

    public class Event
    {
        /// <summary>The key event that OnGUI is handling.</summary>
        public static Event current;
        public bool isKey;
        public KeyCode keyCode;
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(Convert.ToString(message, CultureInfo.InvariantCulture));
        }
    }

    public static class Application
    {
        /// <summary>The game ends once the frame that asked for it is over.</summary>
        public static void Quit()
        {
            PlayerLoop.quit = true;
        }
    }
}
