// Helpers the host's scenes and prefabs are built with: objects, sprites, texts and the buttons' anim codes.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Host
{
    public static class Build
    {
        public static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
        {
            GameObject go = new GameObject(name);
            if (parent != null) go.transform.parent = parent.transform;
            go.transform.position = new Vector3(x, y, z);
            return go;
        }

        // a sprite or control of the given size and frame count
        public static T Sprite<T>(string name, float x, float y, float z, float w, float h, int frames = 1, GameObject parent = null) where T : AutoSpriteBase
        {
            T s = Obj(name, x, y, z, parent).AddComponent<T>();
            s.width = w;
            s.height = h;
            s.frameCount = frames;
            return s;
        }

        public static SpriteText Text(string name, float x, float y, float z, GameObject parent = null, string text = "")
        {
            SpriteText t = Obj(name, x, y, z, parent).AddComponent<SpriteText>();
            t.text = text;
            return t;
        }

        public static T Component<T>(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null) where T : Component
        {
            return Obj(name, x, y, z, parent).AddComponent<T>();
        }

        // the button's anim codes as the prefab holds them: "name=1,2,3" (1-based frames), "~" at the end loops
        public static T Codes<T>(T b, params string[] codes) where T : UIButtonMaxi
        {
            foreach (string c in codes)
            {
                string[] kv = c.Split('=');
                AnimCodeCls a = new AnimCodeCls();
                a.name = kv[0];
                a.loop = kv[1].EndsWith("~");
                a.animCode = kv[1].TrimEnd('~');
                a.delay = 0.1f;
                foreach (string f in a.animCode.Split(',')) a.animCodeExecute.Add(int.Parse(f));
                b.AnimasiAnimCode.Add(a);
            }
            return b;
        }

        // what every scene holds: the main camera and EZ GUI's UI manager
        public static Camera Camera(float x = 0, float y = 0)
        {
            Camera cam = Component<Camera>("Main Camera", x, y, -1000);
            cam.orthographicSize = 384;
            Component<UIManager>("UIManager");
            return cam;
        }
    }
}
