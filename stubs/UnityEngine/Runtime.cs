// Stand-in for UnityEngine's Time, Input, Screen, Application and Debug (Unity cannot be had here): a simulated clock and input the host sets.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        internal static double e_time, e_real;
        static float delta = 0.02f, scale = 1;

        internal static void Clear() { e_time = e_real = 0; scale = 1; delta = Player.FrameStep; }
        internal static void Advance(float step) { e_real += step; delta = step * scale; e_time += delta; }

        public static float deltaTime { get { return delta; } }
        public static float realtimeSinceStartup { get { return (float)e_real; } }
        public static float timeScale { get { return scale; } set { scale = value; } }
    }

    public static class Input
    {
        internal static Vector3 mouse;
        internal static string pendingText = "";
        static bool held, pendDown, pendUp, down, up;
        static string text = "";
        static readonly HashSet<string> keys = new HashSet<string>(), pendKeyDown = new HashSet<string>(), pendKeyUp = new HashSet<string>(),
            keyDown = new HashSet<string>(), keyUp = new HashSet<string>();

        internal static void Clear()
        {
            mouse = Vector3.zero; held = pendDown = pendUp = down = up = false; text = pendingText = "";
            keys.Clear(); pendKeyDown.Clear(); pendKeyUp.Clear(); keyDown.Clear(); keyUp.Clear();
            multiTouchEnabled = false;
        }
        internal static void SetButton(bool d) { held = d; if (d) pendDown = true; else pendUp = true; }
        internal static void SetKey(string name, bool d)
        {
            name = name.ToLowerInvariant();
            if (d) { keys.Add(name); pendKeyDown.Add(name); }
            else { keys.Remove(name); pendKeyUp.Add(name); }
        }
        // the edges the host made since the last frame hold for this frame only
        internal static void NewFrame()
        {
            down = pendDown; up = pendUp; pendDown = pendUp = false;
            keyDown.Clear(); keyDown.UnionWith(pendKeyDown); pendKeyDown.Clear();
            keyUp.Clear(); keyUp.UnionWith(pendKeyUp); pendKeyUp.Clear();
            text = pendingText; pendingText = "";
        }

        public static Vector3 mousePosition { get { return mouse; } }
        /// <summary>
        /// Only button 0 is tracked in this stub, so any other button always gives false, unlike
        /// Unity, which reports the right and middle buttons as well.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && (held || down); }
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
        public static bool GetKey(string name) { name = name.ToLowerInvariant(); return keys.Contains(name) || keyDown.Contains(name); }
        public static bool GetKeyDown(string name) { return keyDown.Contains(name.ToLowerInvariant()); }
        public static bool GetKeyUp(string name) { return keyUp.Contains(name.ToLowerInvariant()); }
        public static bool GetKey(KeyCode key) { return key >= KeyCode.Mouse0 ? GetMouseButton(key - KeyCode.Mouse0) : GetKey(Name(key)); }
        public static bool GetKeyDown(KeyCode key) { return key >= KeyCode.Mouse0 ? GetMouseButtonDown(key - KeyCode.Mouse0) : GetKeyDown(Name(key)); }
        public static string inputString { get { return text; } }
        public static bool multiTouchEnabled { get; set; }

        internal static string Name(KeyCode k)
        {
            if ((k >= KeyCode.A && k <= KeyCode.Z) || (k >= KeyCode.Alpha0 && k <= KeyCode.Alpha9)) return ((char)(int)k).ToString();
            switch (k)
            {
                case KeyCode.UpArrow: return "up";
                case KeyCode.DownArrow: return "down";
                case KeyCode.LeftArrow: return "left";
                case KeyCode.RightArrow: return "right";
                case KeyCode.LeftShift: return "left shift";
                case KeyCode.RightShift: return "right shift";
                case KeyCode.LeftControl: return "left ctrl";
                case KeyCode.RightControl: return "right ctrl";
                case KeyCode.KeypadEnter: return "enter";
                default: return k.ToString().ToLowerInvariant();
            }
        }
    }

    public enum KeyCode
    {
        Escape = 27,
        Alpha0 = 48, Alpha9 = 57,
        A = 97, Z = 122,
        KeypadEnter = 271, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306,
        Mouse0 = 323
    }

    public static class Screen
    {
        /// <summary>
        /// Width and height are fixed at 1024 by 768 in this stub, unlike Unity, which reports the
        /// actual size of the screen or window.
        /// </summary>
        public static int width { get { return 1024; } }
        public static int height { get { return 768; } }
        public static bool fullScreen { get; set; }
        public static bool showCursor { get; set; }
        public static int sleepTimeout { get; set; }
        internal static void Clear() { fullScreen = false; showCursor = true; sleepTimeout = 0; }
    }

    public enum RuntimePlatform { OSXPlayer = 1, WindowsPlayer = 2 }

    public static class Application
    {
        public static string loadedLevelName { get { return Player.loadedLevel; } }
        // takes effect at the end of the frame
        public static void LoadLevel(string name) { Player.pendingScene = name; }
        public static bool isPlaying { get { return true; } }
        public static string dataPath { get { return Player.DataPath; } }
        public static string persistentDataPath { get { return Player.PersistentDataPath; } }
        /// <summary>
        /// This stub always reports a Windows player, unlike Unity, which reports the platform it
        /// is running on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.WindowsPlayer; } }
        public static void Quit() { Player.Quit(); }
    }

    public static class Debug
    {
        static string Text(object message) { return message == null ? "Null" : message.ToString(); }
        public static void Log(object message) { Player.Say(Text(message)); }
        /// <summary>
        /// Errors go to the host the same way plain messages do in this stub, unlike Unity, which
        /// logs them as errors.
        /// </summary>
        public static void LogError(object message) { Player.Say(Text(message)); }
    }
}
