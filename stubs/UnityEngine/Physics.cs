// Stand-in for UnityEngine's physics (Unity cannot be had here): box colliders in the x/y plane, raycasts along +z, trigger and collision messages.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        internal bool e_enabled = true;
        /// <summary>
        /// Only a setter here; Unity's Collider.enabled is readable too.
        /// </summary>
        public bool enabled { set { e_enabled = value; } }
        public bool isTrigger;
        internal bool Alive { get { return !e_destroyed && e_enabled && e_go.e_live; } }

        // the world box: x, y and z extents
        internal virtual void WorldBox(out float minX, out float maxX, out float minY, out float maxY, out float minZ, out float maxZ)
        {
            Vector3 p = transform.position;
            minX = maxX = p.x; minY = maxY = p.y; minZ = maxZ = p.z;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
        public Vector3 center;

        internal override void WorldBox(out float minX, out float maxX, out float minY, out float maxY, out float minZ, out float maxZ)
        {
            Transform t = transform;
            Vector3 c = t.TransformPoint(center), s = t.lossyScale;
            float hx = Mathf.Abs(s.x * size.x) / 2, hy = Mathf.Abs(s.y * size.y) / 2, hz = Mathf.Abs(s.z * size.z) / 2, sn, cs;
            Transform.SinCos(t.WorldAngle, out sn, out cs);
            // The turned box is widened to an axis-aligned box, with turns about z only, unlike
            // Unity, which tests the oriented box in 3D.
            float ex = Mathf.Abs(cs) * hx + Mathf.Abs(sn) * hy, ey = Mathf.Abs(sn) * hx + Mathf.Abs(cs) * hy;
            minX = c.x - ex; maxX = c.x + ex; minY = c.y - ey; maxY = c.y + ey; minZ = c.z - hz; maxZ = c.z + hz;
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        /// <summary>
        /// The direction is dropped in this stub, unlike Unity's Ray, which keeps it normalized;
        /// casts here always run along +z.
        /// </summary>
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; }
    }

    public struct RaycastHit
    {
        internal Collider e_collider;
        internal Vector3 e_point;
        internal float e_distance;
        public Collider collider { get { return e_collider; } }
        public Vector3 point { get { return e_point; } }
        public float distance { get { return e_distance; } }
    }

    public class Collision
    {
        internal Collider e_collider;
        public GameObject gameObject { get { return e_collider.gameObject; } }
    }

    public static class Physics
    {
        sealed class Contact { public Collider a, b; public bool trigger; public int seen; }
        struct Box { public Collider col; public bool listens; public float minX, maxX, minY, maxY, minZ, maxZ; }
        static readonly Dictionary<long, Contact> contacts = new Dictionary<long, Contact>();
        static readonly List<Box> live = new List<Box>();
        static readonly List<KeyValuePair<Contact, int>> events = new List<KeyValuePair<Contact, int>>();
        const float Eps = 1e-3f;

        internal static void Clear() { contacts.Clear(); live.Clear(); events.Clear(); }

        // the ray runs along +z through (x, y): every collider box holding that point, nearest (smallest z) first
        public static RaycastHit[] RaycastAll(Ray ray, float distance, int layerMask)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            float x = ray.origin.x, y = ray.origin.y, minX, maxX, minY, maxY, minZ, maxZ;
            foreach (Collider c in Player.colliders)
            {
                if (!c.Alive || (layerMask & (1 << c.e_go.layer)) == 0) continue;
                c.WorldBox(out minX, out maxX, out minY, out maxY, out minZ, out maxZ);
                if (x < minX || x > maxX || y < minY || y > maxY) continue;
                // A box that already holds the origin still gives a hit here, with a negative
                // distance, unlike Unity, where a ray starting inside a collider does not detect
                // that collider.
                float d = minZ - ray.origin.z;
                if (d > distance) continue;
                hits.Add(new RaycastHit { e_collider = c, e_point = new Vector3(x, y, minZ), e_distance = d });
            }
            RaycastHit[] all = hits.ToArray();
            float[] keys = new float[all.Length];
            for (int i = 0; i < all.Length; i++) keys[i] = all[i].e_point.z;
            System.Array.Sort(keys, all);
            return all;
        }
        static bool Listens(GameObject go)
        {
            foreach (Component c in go.components)
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && mb.e_enabled && mb.Messages.physics) return true;
            }
            return false;
        }

        static bool Unstarted(GameObject go)
        {
            foreach (Component c in go.components)
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && mb.e_enabled && !mb.e_started) return true;
            }
            return false;
        }

        // one pass a frame: only pairs where one side has a trigger/collision handler are tested
        internal static void Step()
        {
            live.Clear();
            bool any = false;
            foreach (Collider c in Player.colliders)
            {
                if (!c.Alive || Unstarted(c.e_go)) continue;	// made this frame: it meets others from the next frame, after its Start
                Box b = new Box { col = c, listens = Listens(c.e_go) };
                any |= b.listens;
                live.Add(b);
            }
            if (!any && contacts.Count == 0) return;
            for (int i = 0; i < live.Count; i++)
            {
                Box b = live[i];
                b.col.WorldBox(out b.minX, out b.maxX, out b.minY, out b.maxY, out b.minZ, out b.maxZ);
                live[i] = b;
            }
            int frame = Player.frameCount;
            events.Clear();
            for (int i = 0; i < live.Count; i++)
            {
                Box a = live[i];
                if (!a.listens) continue;
                for (int j = 0; j < live.Count; j++)
                {
                    Box b = live[j];
                    if (j == i || (b.listens && j < i) || b.col.e_go == a.col.e_go) continue;
                    if (a.maxX <= b.minX + Eps || b.maxX <= a.minX + Eps || a.maxY <= b.minY + Eps || b.maxY <= a.minY + Eps) continue;
                    // Unity's physics is 3D: the boxes must meet in z too (flat EZ GUI boxes at the same z touch)
                    if (a.maxZ < b.minZ - Eps || b.maxZ < a.minZ - Eps) continue;
                    int ia = a.col.GetInstanceID(), ib = b.col.GetInstanceID();
                    long key = ia < ib ? ((long)ia << 32) | (uint)ib : ((long)ib << 32) | (uint)ia;
                    Contact c;
                    if (contacts.TryGetValue(key, out c)) { c.seen = frame; events.Add(new KeyValuePair<Contact, int>(c, 1)); }
                    else
                    {
                        // Any overlapping pair counts here with no Rigidbody on either side, and
                        // solid boxes are not pushed apart, unlike Unity, which needs a Rigidbody
                        // for these messages and resolves solid contacts.
                        c = new Contact { a = a.col, b = b.col, trigger = a.col.isTrigger || b.col.isTrigger, seen = frame };
                        contacts[key] = c;
                        events.Add(new KeyValuePair<Contact, int>(c, 0));
                    }
                }
            }
            List<long> gone = null;
            foreach (KeyValuePair<long, Contact> kv in contacts)
            {
                if (kv.Value.seen == frame) continue;
                if (gone == null) gone = new List<long>();
                gone.Add(kv.Key);
                if (kv.Value.a.Alive && kv.Value.b.Alive) events.Add(new KeyValuePair<Contact, int>(kv.Value, 2));
            }
            if (gone != null) foreach (long k in gone) contacts.Remove(k);
            foreach (KeyValuePair<Contact, int> e in events)
            {
                Contact c = e.Key;
                Msg m = (Msg)((int)(c.trigger ? Msg.OnTriggerEnter : Msg.OnCollisionEnter) + e.Value);
                Deliver(c.a.e_go, m, c.b);
                Deliver(c.b.e_go, m, c.a);
            }
        }

        static void Deliver(GameObject go, Msg m, Collider other)
        {
            object arg = m >= Msg.OnCollisionEnter ? (object)new Collision { e_collider = other } : other;
            for (int i = 0; i < go.components.Count; i++)
            {
                MonoBehaviour mb = go.components[i] as MonoBehaviour;
                if (mb != null && mb.e_enabled && !mb.e_destroyed && go.e_live && mb.Messages.methods[(int)m] != null) mb.Send(m, arg);
            }
        }
    }
}
