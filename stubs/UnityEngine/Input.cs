// Stand-in for Unity's engine: Time, Input, Screen, Application, Debug and Resources, whose state the
// host (or a test) sets.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace UnityEngine
{
    public enum KeyCode { Z, UpArrow, DownArrow }
    public enum TouchPhase { Began, Moved, Stationary, Ended }

    public static class Time
    {
        static readonly Stopwatch clock = Stopwatch.StartNew();
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }
    }

    public struct Touch
    {
        public Touch(Vector2 position, TouchPhase phase) { this.position = position; this.phase = phase; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();
        static readonly bool[] buttons = new bool[3], buttonsDown = new bool[3], buttonsUp = new bool[3];
        static Touch[] touches = new Touch[0];

        public static Vector3 mousePosition { get; private set; }
        public static int touchCount { get { return touches.Length; } }
        public static bool GetKey(KeyCode key) { return keys.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        public static bool GetMouseButton(int button) { return buttons[button]; }
        public static bool GetMouseButtonDown(int button) { return buttonsDown[button]; }
        public static bool GetMouseButtonUp(int button) { return buttonsUp[button]; }
        public static Touch GetTouch(int index) { return touches[index]; }

        public static void SetKey(KeyCode key, bool down)
        {
            if (down && keys.Add(key)) keysDown.Add(key);
            if (!down) keys.Remove(key);
        }

        public static void SetMouse(Vector3 position) { mousePosition = position; }

        public static void SetMouseButton(int button, bool down)
        {
            if (down && !buttons[button]) buttonsDown[button] = true;
            if (!down && buttons[button]) buttonsUp[button] = true;
            buttons[button] = down;
        }

        // As Unity's simulateMouseWithTouches (on by default), the first touch is also mouse button 0.
        public static void SetTouches(params Touch[] touches)
        {
            Input.touches = touches;
            if (touches.Length > 0) mousePosition = touches[0].position;
            SetMouseButton(0, touches.Length > 0 && touches[0].phase != TouchPhase.Ended);
        }

        internal static void EndFrame()
        {
            keysDown.Clear();
            Array.Clear(buttonsDown);
            Array.Clear(buttonsUp);
        }

        internal static void Reset()
        {
            EndFrame();
            keys.Clear();
            Array.Clear(buttons);
            touches = new Touch[0];
            mousePosition = Vector3.zero;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Both sizes start at a fixed 1280 by 720 and change only when set; Unity's Screen.width
        /// and height are read-only and report the real window size.
        /// </summary>
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }

    public static class Application
    {
        /// <summary>
        /// Only writes the URL to standard output, where Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
    }

    public static class Debug
    {
        public static Action<string> Sink = line => Console.Error.WriteLine(line);
        public static void LogWarning(object message) { Sink(message == null ? "Null" : message.ToString()); }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        public static void Register(string path, Object asset) { assets[path] = asset; }
        /// <summary>
        /// Only assets added through Register are found, unlike Unity, which searches the project's
        /// Resources folders.
        /// </summary>
        public static Object Load(string path) { return assets.TryGetValue(path, out Object a) ? a : null; }
    }
}
