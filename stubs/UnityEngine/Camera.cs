// Stand-in for UnityEngine's Camera (Unity cannot be had here): an orthographic camera on a 1024x768 screen that renders the layers of its culling mask.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 384;
        public int cullingMask = -1;    // the layers it renders
        public float depth;             // a camera of greater depth draws over the others
        static Camera cached;

        internal static void Clear() { cached = null; }

        // the camera on the active object named "Main Camera" (or tagged MainCamera)
        public static Camera main
        {
            get
            {
                if (cached != null && cached.e_enabled && cached.e_go.activeInHierarchy && cached.name == "Main Camera") return cached;
                cached = null;
                foreach (Camera c in allCameras)
                    if (c.name == "Main Camera" || c.gameObject.tag == "MainCamera") { cached = c; break; }
                return cached;
            }
        }
        public static Camera mainCamera { get { return main; } }

        // the enabled cameras on active objects
        public static Camera[] allCameras
        {
            get
            {
                List<Camera> all = new List<Camera>();
                foreach (GameObject go in Player.objects)
                {
                    if (go.e_destroyed || !go.activeInHierarchy) continue;
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && c.e_enabled) all.Add(c);
                }
                return all.ToArray();
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            float k = orthographicSize / (Screen.height / 2f);
            Vector3 p = transform.position;
            return new Vector3(p.x + (s.x - Screen.width / 2f) * k, p.y + (s.y - Screen.height / 2f) * k, p.z + s.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            float k = (Screen.height / 2f) / orthographicSize;
            Vector3 p = transform.position;
            return new Vector3((w.x - p.x) * k + Screen.width / 2f, (w.y - p.y) * k + Screen.height / 2f, w.z - p.z);
        }
    }
}
