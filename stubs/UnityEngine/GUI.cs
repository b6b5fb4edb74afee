// Stand-in for UnityEngine's immediate GUI, attributes, small enums and PlayerPrefs (Unity cannot be had here): state only, nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ScaleMode { StretchToFill = 0 }

    public static class GUI
    {
        public static Color color = new Color(1, 1, 1, 1);
        public static Texture lastTexture;  // the last texture drawn (the host may show it)
        public static Rect lastRect;

        internal static void Clear() { color = new Color(1, 1, 1, 1); lastTexture = null; lastRect = new Rect(); }
        public static void DrawTexture(Rect position, Texture image) { DrawTexture(position, image, ScaleMode.StretchToFill); }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { lastTexture = image; lastRect = position; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    // kept in memory for the run
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static T Get<T>(string key, T d) { object v; return values.TryGetValue(key, out v) && v is T ? (T)v : d; }
        public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
        public static void DeleteAll() { values.Clear(); }
    }
}
