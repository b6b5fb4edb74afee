// Stand-in for UnityEngine (Unity cannot be had here): objects, components and the scene graph.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        readonly int e_id = ++lastId;
        string e_name = "";
        internal bool e_destroyed;

        public virtual string name { get { return e_name; } set { e_name = value; } }
        public int GetInstanceID() { return e_id; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }
        internal Object ShallowCopy() { Object o = (Object)MemberwiseClone(); o.e_destroyed = false; return o; }

        static bool Dead(Object o) { return ReferenceEquals(o, null) || o.e_destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool da = Dead(a), db = Dead(b);
            return da || db ? da && db : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !Dead(o); }

        public static void Destroy(Object obj) { Player.Destroy(obj); }
        public static void DestroyImmediate(Object obj) { if (obj) Player.Kill(obj); }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (go == null && target is Component) go = ((Component)target).gameObject;
            if (go != null) go.transform.root.gameObject.e_keep = true;
        }
        public static Object Instantiate(Object original) { return Player.Clone(original, false, Vector3.zero, Quaternion.identity); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Player.Clone(original, true, position, rotation); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly Transform e_transform;
        internal bool e_active = true, e_prefab, e_keep, e_live;
        public int layer;
        /// <summary>
        /// Any string is accepted here, unlike Unity, which throws when the tag is not defined in
        /// the project.
        /// </summary>
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            e_prefab = Player.prefabMode;
            e_transform = new Transform();
            e_transform.e_go = this;
            components.Add(e_transform);
            Player.Register(this);
        }

        public Transform transform { get { return e_transform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = e_transform; t != null; t = t.e_parent)
                    if (!t.e_go.e_active) return false;
                return true;
            }
        }
        public bool active { get { return activeInHierarchy; } }

        /// <summary>
        /// The whole name must match, so a name with a slash is not read as a path through the
        /// hierarchy, as Unity reads it.
        /// </summary>
        public static GameObject Find(string name)
        {
            List<GameObject> all = Player.objects;
            for (int i = 0; i < all.Count; i++)
            {
                GameObject go = all[i];
                if (!go.e_destroyed && go.name == name && go.activeInHierarchy) return go;
            }
            return null;
        }

        public T GetComponent<T>() where T : Component
        {
            for (int i = 0; i < components.Count; i++)
            {
                T c = components[i] as T;
                if (c != null) return c;
            }
            return null;
        }
        public Component GetComponent(Type type)
        {
            for (int i = 0; i < components.Count; i++)
                if (type.IsInstanceOfType(components[i])) return components[i];
            return null;
        }
        // by the name of the class, one of its bases, or an interface it has
        public Component GetComponent(string type)
        {
            foreach (Component c in components)
            {
                for (Type t = c.GetType(); t != null; t = t.BaseType)
                    if (t.Name == type) return c;
                foreach (Type i in c.GetType().GetInterfaces())
                    if (i.Name == type) return c;
            }
            return null;
        }
        public T[] GetComponentsInChildren<T>() where T : Component { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
        {
            List<T> found = new List<T>();
            if (includeInactive || activeInHierarchy) Collect(e_transform, found, includeInactive);
            return found.ToArray();
        }
        static void Collect<T>(Transform t, List<T> found, bool includeInactive) where T : Component
        {
            foreach (Component c in t.e_go.components) if (c is T) found.Add((T)c);
            foreach (Transform child in t.e_children)
                if (includeInactive || child.e_go.e_active) Collect(child, found, includeInactive);
        }
        public T GetComponentInChildren<T>() where T : Component
        {
            T[] all = GetComponentsInChildren<T>(false);
            return all.Length > 0 ? all[0] : null;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type componentType) { return Player.AddComponentTo(this, componentType); }
    }

    public class Component : Object
    {
        internal GameObject e_go;

        public GameObject gameObject { get { return e_go; } }
        public Transform transform { get { return e_go.e_transform; } }
        public override string name
        {
            get { return e_go != null ? e_go.name : base.name; }
            set { if (e_go != null) e_go.name = value; else base.name = value; }
        }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }

        public T GetComponent<T>() where T : Component { return e_go.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>() where T : Component { return e_go.GetComponentsInChildren<T>(false); }
        public T GetComponentInChildren<T>() where T : Component { return e_go.GetComponentInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        internal bool e_enabled = true;
    }

    // Positions follow the parent chain exactly (translate, z-rotate, scale); only z rotations exist.
    public class Transform : Component, IEnumerable
    {
        internal Transform e_parent;
        internal readonly List<Transform> e_children = new List<Transform>();
        internal Vector3 e_pos, e_scale = new Vector3(1, 1, 1);
        internal float e_angle;

        internal static float Norm(float a)
        {
            if (a >= 0 && a < 360f) return a;
            a %= 360f;
            if (a < 0) a += 360f;
            return a >= 360f ? a - 360f : a;
        }
        internal static void SinCos(float deg, out float s, out float c)
        {
            deg = Norm(deg);
            if (deg == 0) { s = 0; c = 1; }
            else if (deg == 90) { s = 1; c = 0; }
            else if (deg == 180) { s = 0; c = -1; }
            else if (deg == 270) { s = -1; c = 0; }
            else { double r = deg * Math.PI / 180; s = (float)Math.Sin(r); c = (float)Math.Cos(r); }
        }
        static float Div(float a, float b) { return b == 0 ? 0 : a / b; }

        internal float WorldAngle { get { return e_parent == null ? e_angle : e_parent.WorldAngle + e_angle; } }

        public Vector3 TransformPoint(Vector3 p)
        {
            float s, c;
            SinCos(e_angle, out s, out c);
            float x = p.x * e_scale.x, y = p.y * e_scale.y;
            Vector3 q = new Vector3(e_pos.x + x * c - y * s, e_pos.y + x * s + y * c, e_pos.z + p.z * e_scale.z);
            return e_parent == null ? q : e_parent.TransformPoint(q);
        }
        public Vector3 InverseTransformPoint(Vector3 w)
        {
            Vector3 q = (e_parent == null ? w : e_parent.InverseTransformPoint(w)) - e_pos;
            float s, c;
            SinCos(e_angle, out s, out c);
            return new Vector3(Div(q.x * c + q.y * s, e_scale.x), Div(-q.x * s + q.y * c, e_scale.y), Div(q.z, e_scale.z));
        }

        public Vector3 position
        {
            get { return e_parent == null ? e_pos : e_parent.TransformPoint(e_pos); }
            set { e_pos = e_parent == null ? value : e_parent.InverseTransformPoint(value); }
        }
        public Vector3 localPosition { get { return e_pos; } set { e_pos = value; } }
        public Vector3 eulerAngles
        {
            get { return new Vector3(0, 0, Norm(WorldAngle)); }
            // Only value.z is used and x and y are dropped, unlike Unity, which would also turn
            // the object about those axes.
            set { e_angle = Norm(value.z - (e_parent == null ? 0 : e_parent.WorldAngle)); }
        }
        public Vector3 localEulerAngles { set { e_angle = Norm(value.z); } }
        public Quaternion rotation { set { eulerAngles = value.eulerAngles; } }
        public Vector3 localScale { get { return e_scale; } set { e_scale = value; } }
        public Vector3 lossyScale { get { return e_parent == null ? e_scale : Vector3.Scale(e_parent.lossyScale, e_scale); } }
        /// <summary>
        /// xAngle and yAngle are ignored here, unlike Unity.
        /// </summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) { e_angle = Norm(e_angle + zAngle); }

        public Transform parent { get { return e_parent; } set { SetParent(value, true); } }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, null) || p.e_destroyed) p = null;
            if (p == e_parent || (p != null && p.IsChildOf(this))) return;
            Vector3 wp = position, ws = lossyScale;
            float wa = WorldAngle;
            if (e_parent != null) e_parent.e_children.Remove(this);
            e_parent = p;
            if (p != null) p.e_children.Add(this);
            if (worldPositionStays)
            {
                position = wp;
                e_angle = Norm(wa - (p == null ? 0 : p.WorldAngle));
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                e_scale = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
            }
            Player.Refresh(e_go);
        }
        public Transform root { get { Transform t = this; while (t.e_parent != null) t = t.e_parent; return t; } }
        public bool IsChildOf(Transform p)
        {
            for (Transform t = this; t != null; t = t.e_parent) if (t == p) return true;
            return false;
        }
        /// <summary>
        /// This walks a copy of the children taken at the start, so reparenting during the loop
        /// does not change what is visited. Unity steps through the live child list by index.
        /// </summary>
        public IEnumerator GetEnumerator() { return e_children.ToArray().GetEnumerator(); }
    }
}
