// Stand-in for UnityEngine's Resources and assets (Unity cannot be had here): text assets from a folder, prefabs the host holds, blank textures, materials, renderers, WWW.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly string[] textExtensions = { ".txt", ".xml", ".bytes", ".json", ".csv" };

        static TextAsset Text(string path)
        {
            foreach (string ext in textExtensions)
            {
                string file = Path.Combine(Player.ResourcesPath, path + ext);
                if (File.Exists(file)) return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
            }
            return null;
        }

        // a text asset, else a prefab the host holds, else a blank texture
        public static Object Load(string path)
        {
            Object o = Text(path);
            if (o == null) o = Player.Prefab(path);
            return o ?? Player.Placeholder(path, typeof(Texture2D));
        }
        // the held prefab (or its component of that type), else a blank placeholder carrying the type
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (systemTypeInstance == typeof(Object)) return Load(path);
            if (systemTypeInstance == typeof(TextAsset)) return Text(path);
            if (systemTypeInstance == typeof(Texture)) systemTypeInstance = typeof(Texture2D);
            GameObject go = Player.Prefab(path);
            if (go != null)
            {
                if (systemTypeInstance == typeof(GameObject)) return go;
                if (typeof(Component).IsAssignableFrom(systemTypeInstance)) return go.GetComponent(systemTypeInstance);
            }
            return Player.Placeholder(path, systemTypeInstance);
        }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
    }

    public class TextAsset : Object
    {
        readonly string e_text;
        public TextAsset() : this("") { }
        public TextAsset(string text) { e_text = text; }
        public string text { get { return e_text; } }
        public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(e_text); } }
        public override string ToString() { return e_text; }
    }

    public class Texture : Object
    {
        internal int e_width = 64, e_height = 64;
        public int width { get { return e_width; } set { e_width = value; } }
        public int height { get { return e_height; } set { e_height = value; } }
    }

    // a blank picture: every pixel opaque white
    public class Texture2D : Texture
    {
        public Texture2D() { }
        public Texture2D(int width, int height) { e_width = width; e_height = height; }
        public Color GetPixel(int x, int y) { return new Color(1, 1, 1, 1); }
        public void SetPixel(int x, int y, Color color) { }
        public void Apply() { }
    }

    public class Material : Object
    {
        public Texture mainTexture;
        public Color color = new Color(1, 1, 1, 1);
        public Material() { }
        public Material(Material source) { mainTexture = source.mainTexture; color = source.color; name = source.name; }
    }

    public class Renderer : Component
    {
        internal bool e_enabled = true;
        Material e_shared;
        int e_owner;
        public bool enabled { get { return e_enabled; } set { e_enabled = value; } }
        public Material sharedMaterial { get { return e_shared; } set { e_shared = value; e_owner = 0; } }
        // like Unity, the first use makes this renderer's own copy (clones do not share it)
        public Material material
        {
            get
            {
                if (e_shared == null || e_owner != GetInstanceID())
                {
                    e_shared = e_shared == null ? new Material() : new Material(e_shared);
                    e_owner = GetInstanceID();
                }
                return e_shared;
            }
            set { e_shared = value; e_owner = GetInstanceID(); }
        }
    }

    // local files only, ready at once
    public class WWW : IDisposable
    {
        readonly string e_url;
        Texture2D e_texture;
        public WWW(string url) { e_url = url; }
        public string url { get { return e_url; } }
        public bool isDone { get { return true; } }
        public float progress { get { return 1; } }
        public string error { get { return null; } }
        string File { get { return e_url.StartsWith("file://") ? e_url.Substring(7) : e_url; } }
        public string text { get { return System.IO.File.Exists(File) ? System.IO.File.ReadAllText(File) : ""; } }
        public byte[] bytes { get { return System.IO.File.Exists(File) ? System.IO.File.ReadAllBytes(File) : new byte[0]; } }
        public Texture2D texture
        {
            get { return e_texture ?? (e_texture = new Texture2D { name = Path.GetFileNameWithoutExtension(File) }); }
        }
        public void Dispose() { }
    }
}
