// Stand-in for UnityEngine's Camera (Unity cannot be had here): an orthographic camera on a 1024x768 screen.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 384;
        static Camera cached;

        internal static void Clear() { cached = null; }

        // the camera on the active object named "Main Camera" (or tagged MainCamera)
        public static Camera main
        {
            get
            {
                if (cached != null && cached.e_enabled && cached.e_go.activeInHierarchy && cached.name == "Main Camera") return cached;
                cached = null;
                foreach (GameObject go in Player.objects)
                {
                    if (go.e_destroyed || (go.name != "Main Camera" && go.tag != "MainCamera") || !go.activeInHierarchy) continue;
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && c.e_enabled) { cached = c; break; }
                }
                return cached;
            }
        }
        public static Camera mainCamera { get { return main; } }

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
