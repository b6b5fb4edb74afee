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
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
    }

    public class TextAsset : Object
    {
        readonly string e_text;
        public TextAsset(string text) { e_text = text; }
        public override string ToString() { return e_text; }
    }

    public class Texture : Object
    {
    }

    // a blank picture: every pixel opaque white
    public class Texture2D : Texture
    {
        public Texture2D() { }
        public Texture2D(int width, int height) { }
        public Color GetPixel(int x, int y) { return new Color(1, 1, 1, 1); }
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
        Material e_shared;
        int e_owner;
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
        }
    }

    // local files only, ready at once
    public class WWW
    {
        readonly string e_url;
        Texture2D e_texture;
        public WWW(string url) { e_url = url; }
        string File { get { return e_url.StartsWith("file://") ? e_url.Substring(7) : e_url; } }
        public Texture2D texture
        {
            get { return e_texture ?? (e_texture = new Texture2D { name = Path.GetFileNameWithoutExtension(File) }); }
        }
    }
}
