// Stand-in for the Unity engine (headless): time, input, log and player preferences.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    /// <summary>The host sets the pointer and the button; down and up are true only in the frame of the change.</summary>
    public static class Input
    {
        static bool held, down, up;
        public static Vector3 mousePosition { get; private set; }
        public static bool multiTouchEnabled { get; set; }
        /// <summary>
        /// Only the held left button counts here, while Unity's anyKey also turns true for keyboard
        /// keys.
        /// </summary>
        public static bool anyKey => held;
        /// <summary>
        /// Only button 0 is modelled, so buttons 1 and 2 always read false here, whereas Unity
        /// reports them.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;

        public static void SetPointer(Vector3 position) => mousePosition = position;
        public static void SetButton(bool pressed)
        {
            if (pressed != held) { down |= pressed; up |= !pressed; }
            held = pressed;
        }
        internal static void EndFrame() => down = up = false;
        internal static void Reset() { held = down = up = false; mousePosition = Vector3.zero; }
    }

    public class Logger
    {
        public bool logEnabled = true;
    }

    public static class Debug
    {
        public static Logger unityLogger { get; } = new Logger();
        public static void Log(object message) { if (unityLogger.logEnabled) Console.WriteLine(message); }
        public static void LogError(object message) => Log("Error: " + message);
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetString(string key, string value) => values[key] = value;
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }
}
