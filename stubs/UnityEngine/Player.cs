// Stand-in for the Unity player (Unity cannot be had here): the frame loop, scenes, prefabs, object lifetimes and Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class Player
    {
        public static string ResourcesPath = "Resources";
        public static string PersistentDataPath = ".";
        public static string DataPath = ".";
        public static float FrameStep = 0.02f;
        public static Action<string> Output;
        public static Action OnReset;  // other stand-ins clear their statics here
        public static bool QuitRequested { get; private set; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Collider> colliders = new List<Collider>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Object> doomed = new List<Object>();
        static readonly List<MonoBehaviour> unwoken = new List<MonoBehaviour>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<string, Func<GameObject>> prefabBuilders = new Dictionary<string, Func<GameObject>>(StringComparer.OrdinalIgnoreCase);
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>(StringComparer.OrdinalIgnoreCase);
        static readonly Dictionary<string, Object> placeholders = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
        static readonly Dictionary<Type, FieldInfo[]> listFieldCache = new Dictionary<Type, FieldInfo[]>();
        internal static int hold, frameCount;
        internal static bool prefabMode, inFrame, endOfFrame;
        static bool dirty;
        internal static string loadedLevel = "", pendingScene;

        public static void Reset()
        {
            foreach (GameObject go in objects)
            {
                go.e_destroyed = true;
                foreach (Component c in go.components) c.e_destroyed = true;
            }
            objects.Clear(); behaviours.Clear(); colliders.Clear(); routines.Clear(); invokes.Clear();
            doomed.Clear(); unwoken.Clear();
            scenes.Clear(); prefabBuilders.Clear(); prefabs.Clear(); placeholders.Clear();
            hold = frameCount = 0;
            prefabMode = inFrame = endOfFrame = dirty = false;
            loadedLevel = ""; pendingScene = null; QuitRequested = false;
            Time.Clear(); Input.Clear(); Screen.Clear(); PlayerPrefs.DeleteAll(); Random.Clear();
            Physics.Clear(); Camera.Clear(); GUI.Clear();
            if (OnReset != null) OnReset();
        }

        public static void AddScene(string name, Action build) { scenes[name] = build; }
        public static void AddPrefab(string path, Func<GameObject> build) { prefabBuilders[path] = build; prefabs.Remove(path); }
        public static void LoadScene(string name)
        {
            if (!scenes.ContainsKey(name)) throw new ArgumentException("no scene named " + name);
            LoadNow(name);
        }
        public static IEnumerable<GameObject> SceneObjects { get { return objects.FindAll(go => !go.e_destroyed); } }

        public static void SetMouseScreen(float x, float y) { Input.mouse = new Vector3(x, y, 0); }
        public static void SetMouseButton(bool down) { Input.SetButton(down); }
        public static void KeyDown(string name) { Input.SetKey(name, true); }
        public static void KeyUp(string name) { Input.SetKey(name, false); }
        public static void TypeText(string s) { Input.pendingText += s; }

        public static void Run(float seconds)
        {
            double end = Time.e_real + seconds - FrameStep / 2;
            while (Time.e_real < end && !QuitRequested) Frame();
        }

        public static void Frame()
        {
            frameCount++;
            inFrame = true; endOfFrame = false;
            Input.NewFrame();
            for (int i = 0; i < behaviours.Count; i++)
            {
                MonoBehaviour mb = behaviours[i];
                if (mb.e_started || !mb.e_awoken || !mb.e_enabled || mb.e_destroyed || !mb.e_go.e_live) continue;
                mb.e_started = true;
                mb.Send(Msg.Start);
            }
            SendAll(Msg.Update);
            Coroutine.RunDue(false);
            Invocation.RunDue();
            SendAll(Msg.LateUpdate);
            // Trigger and collision messages are sent here once a frame, after LateUpdate, and no
            // FixedUpdate is sent, unlike Unity, where they follow the fixed-step physics update
            // ahead of Update.
            Physics.Step();
            // OnGUI is called once a frame here, unlike Unity, which calls it once for each GUI
            // event, layout and repaint included.
            SendAll(Msg.OnGUI);
            endOfFrame = true;
            Coroutine.RunDue(true);
            // Destroyed objects go only after OnGUI and end-of-frame coroutines here, while Unity
            // removes them after the current Update loop, before rendering.
            while (doomed.Count > 0)
            {
                Object[] batch = doomed.ToArray();
                doomed.Clear();
                foreach (Object o in batch) if (o) Kill(o);
            }
            if (pendingScene != null) LoadNow(pendingScene);
            Compact();
            inFrame = false;
            Time.Advance(FrameStep);
        }

        static void SendAll(Msg m)
        {
            int n = behaviours.Count;
            for (int i = 0; i < n; i++)
            {
                MonoBehaviour mb = behaviours[i];
                if (mb.e_started && mb.e_enabled && !mb.e_destroyed && mb.e_go.e_live && mb.Messages.methods[(int)m] != null) mb.Send(m);
            }
        }

        static void Compact()
        {
            Coroutine.Prune();
            invokes.RemoveAll(i => !i.Alive);
            if (!dirty) return;
            dirty = false;
            objects.RemoveAll(go => go.e_destroyed);
            behaviours.RemoveAll(b => b.e_destroyed);
            colliders.RemoveAll(c => c.e_destroyed);
        }

        static void LoadNow(string name)
        {
            pendingScene = null;
            Action build;
            if (!scenes.TryGetValue(name, out build)) { Say("Level '" + name + "' couldn't be loaded"); return; }
            foreach (GameObject go in objects.ToArray())
                if (!go.e_destroyed && go.e_transform.e_parent == null && !go.e_keep) Kill(go);
            doomed.Clear();
            loadedLevel = name;
            Say("scene: " + name);
            int mark = objects.Count;
            hold++;
            try { build(); }
            finally { Release(mark); }
            Compact();
        }

        internal static void Say(string s) { if (Output != null) Output(s); }
        internal static void Quit() { if (!QuitRequested) Say("quit"); QuitRequested = true; }
        internal static void LogException(Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            string where = e.StackTrace == null ? "" : e.StackTrace.Split('\n')[0].Trim();
            Say(e.GetType().Name + ": " + e.Message + (where.Length > 0 ? " (" + where + ")" : ""));
        }

        // ---- object lifetimes ----

        internal static void Register(GameObject go)
        {
            if (go.e_prefab) return;
            objects.Add(go);
            if (hold == 0) go.e_live = true;
        }

        internal static Component AddComponentTo(GameObject go, Type type)
        {
            if (type == typeof(Transform)) return go.transform;
            if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract) throw new ArgumentException("not a component type: " + type);
            Component c = (Component)Activator.CreateInstance(type, true);
            c.e_go = go;
            go.components.Add(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null) FillLists(mb);
            if (go.e_prefab) return c;
            if (c is Collider) colliders.Add((Collider)c);
            if (mb != null)
            {
                behaviours.Add(mb);
                if (hold > 0) unwoken.Add(mb);
                else if (go.e_live) Wake(mb);
            }
            return c;
        }

        // public List/array fields come out empty, not null, as Unity's serializer makes them
        static void FillLists(MonoBehaviour mb)
        {
            Type type = mb.GetType();
            FieldInfo[] fs;
            if (!listFieldCache.TryGetValue(type, out fs))
            {
                List<FieldInfo> l = new List<FieldInfo>();
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
                    if ((f.FieldType.IsArray && f.FieldType.GetArrayRank() == 1) || IsList(f.FieldType)) l.Add(f);
                listFieldCache[type] = fs = l.ToArray();
            }
            foreach (FieldInfo f in fs)
                if (f.GetValue(mb) == null)
                    f.SetValue(mb, f.FieldType.IsArray ? Array.CreateInstance(f.FieldType.GetElementType(), 0) : Activator.CreateInstance(f.FieldType));
        }
        static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }

        static void Release(int mark)
        {
            if (--hold > 0) return;
            for (int i = mark; i < objects.Count; i++)
                if (!objects[i].e_live) Refresh(objects[i]);
            MonoBehaviour[] waiting = unwoken.ToArray();
            unwoken.Clear();
            foreach (MonoBehaviour mb in waiting)
                if (!mb.e_awoken && !mb.e_destroyed && mb.e_go.e_live) Wake(mb);
        }

        static void Wake(MonoBehaviour mb)
        {
            if (!mb.e_awoken) { mb.e_awoken = true; mb.Send(Msg.Awake); }
            if (mb.e_enabled && !mb.e_destroyed && mb.e_go.e_live) mb.Send(Msg.OnEnable);
        }

        // brings the subtree's messages in line with its active state
        internal static void Refresh(GameObject go)
        {
            if (hold > 0 || go.e_prefab) return;
            Transform p = go.e_transform.e_parent;
            RefreshTree(go.e_transform, p == null || p.e_go.activeInHierarchy);
        }
        static void RefreshTree(Transform t, bool parentActive)
        {
            GameObject go = t.e_go;
            bool now = parentActive && go.e_active && !go.e_destroyed;
            if (now != go.e_live) SetLive(go, now);
            for (int i = 0; i < t.e_children.Count; i++) RefreshTree(t.e_children[i], now);
        }
        static void SetLive(GameObject go, bool now)
        {
            go.e_live = now;
            for (int i = 0; i < go.components.Count; i++)
            {
                MonoBehaviour mb = go.components[i] as MonoBehaviour;
                if (mb == null) continue;
                if (now) { if (!go.e_live) return; Wake(mb); }
                else
                {
                    if (mb.e_awoken && mb.e_enabled) mb.Send(Msg.OnDisable);
                    mb.e_routineGen++;
                }
            }
        }

        /// <summary>
        /// A Transform passed here is queued but then ignored by Kill, where Unity logs an error
        /// instead of destroying it.
        /// </summary>
        internal static void Destroy(Object obj)
        {
            if (!obj) return;
            GameObject go = obj as GameObject ?? (obj is Component ? ((Component)obj).e_go : null);
            if (go != null && go.e_prefab && !prefabMode) return;  // assets are not destroyed
            doomed.Add(obj);
        }

        internal static void Kill(Object o)
        {
            dirty = true;
            GameObject go = o as GameObject;
            if (go != null)
            {
                Transform t = go.e_transform;
                KillTree(t);
                if (t.e_parent != null) t.e_parent.e_children.Remove(t);
            }
            else if (o is Transform) return;
            else if (o is Component)
            {
                Component c = (Component)o;
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null)
                {
                    if (mb.e_awoken && mb.e_enabled && c.e_go.e_live) mb.Send(Msg.OnDisable);
                    if (mb.e_awoken) mb.Send(Msg.OnDestroy);
                    mb.e_routineGen++;
                }
                c.e_destroyed = true;
                c.e_go.components.Remove(c);
            }
            else o.e_destroyed = true;
        }
        static void KillTree(Transform t)
        {
            GameObject go = t.e_go;
            if (go.e_destroyed) return;
            if (go.e_live) SetLive(go, false);
            for (int i = 0; i < t.e_children.Count; i++) KillTree(t.e_children[i]);
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && mb.e_awoken) mb.Send(Msg.OnDestroy);
                c.e_destroyed = true;
            }
            go.e_destroyed = true;
        }

        // ---- prefabs and Instantiate ----

        internal static GameObject Prefab(string path)
        {
            GameObject go;
            if (prefabs.TryGetValue(path, out go)) return go;
            Func<GameObject> build;
            if (!prefabBuilders.TryGetValue(path, out build)) return null;
            bool was = prefabMode;
            prefabMode = true;
            try { go = build(); }
            finally { prefabMode = was; }
            prefabs[path] = go;
            return go;
        }

        internal static Object Placeholder(string path, Type type)
        {
            string key = path + "|" + type.FullName;
            Object o;
            if (placeholders.TryGetValue(key, out o)) return o;
            string last = path.Substring(path.LastIndexOf('/') + 1);
            bool was = prefabMode;
            prefabMode = true;
            try
            {
                if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
                {
                    GameObject go = new GameObject(last);
                    o = type == typeof(GameObject) ? go : (Object)go.AddComponent(type);
                }
                else { o = (Object)Activator.CreateInstance(type, true); o.name = last; }
            }
            finally { prefabMode = was; }
            placeholders[key] = o;
            return o;
        }

        internal static Object Clone(Object original, bool placed, Vector3 pos, Quaternion rot)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original is Component ? ((Component)original).e_go : null);
            if (src == null)
            {
                Object copy = original.ShallowCopy();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            int mark = objects.Count;
            hold++;
            try
            {
                Transform st = src.e_transform, rt = CloneTree(st, null, map).e_transform;
                rt.e_pos = placed ? pos : st.position;
                // Only the z angle of the given rotation is kept here, unlike Unity, which places
                // the clone with the full 3D rotation.
                rt.e_angle = Transform.Norm(placed ? rot.eulerAngles.z : st.WorldAngle);
                rt.e_go.name = src.name + "(Clone)";
                foreach (KeyValuePair<Object, Object> pair in map)
                    if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
            }
            finally { Release(mark); }
            return map[original];
        }

        static GameObject CloneTree(Transform s, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject sg = s.e_go, g = new GameObject(sg.name);
            g.layer = sg.layer; g.tag = sg.tag; g.e_active = sg.e_active;
            Transform t = g.e_transform;
            map[sg] = g; map[s] = t;
            t.e_pos = s.e_pos; t.e_angle = s.e_angle; t.e_scale = s.e_scale;
            if (parent != null) { t.e_parent = parent; parent.e_children.Add(t); }
            foreach (Component c in sg.components)
                if (!(c is Transform)) map[c] = AddComponentTo(g, c.GetType());
            foreach (Transform child in s.e_children) CloneTree(child, t, map);
            return g;
        }

        // every instance field below Component (the engine's own bookkeeping in MonoBehaviour excepted)
        static FieldInfo[] Fields(Type type)
        {
            FieldInfo[] fs;
            if (fieldCache.TryGetValue(type, out fs)) return fs;
            // Private fields without SerializeField are copied too, and NonSerialized ones are not
            // skipped, unlike Unity's Instantiate, which copies only serialized fields and leaves
            // the rest at their defaults.
            List<FieldInfo> l = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
                if (t != typeof(MonoBehaviour) && t != typeof(Object))
                    l.AddRange(t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
            return fieldCache[type] = l.ToArray();
        }

        static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in Fields(src.GetType()))
            {
                object v;
                if (Convert(f.FieldType, f.GetValue(src), map, 0, out v)) f.SetValue(dst, v);
            }
        }

        // the copy rule: false means "keep what the new instance's constructor made"
        static bool Convert(Type ft, object v, Dictionary<Object, Object> map, int depth, out object r)
        {
            r = v;
            if (ft.IsValueType || ft == typeof(string)) return true;
            if (typeof(Object).IsAssignableFrom(ft))
            {
                Object o = v as Object, m;
                if (!ReferenceEquals(o, null) && map.TryGetValue(o, out m)) r = m;
                return true;
            }
            bool array = ft.IsArray && ft.GetArrayRank() == 1, list = IsList(ft);
            bool serial = !array && !list && ft.IsClass && ft.IsDefined(typeof(SerializableAttribute), false)
                && !typeof(Delegate).IsAssignableFrom(ft) && (ft.Namespace == null || !ft.Namespace.StartsWith("System"));
            if (!array && !list && !serial) return false;
            if (v == null) return true;
            if (depth > 7) { r = null; return true; }
            if (array || list)
            {
                IList a = (IList)v;
                Type et = array ? ft.GetElementType() : ft.GetGenericArguments()[0];
                IList n = array ? Array.CreateInstance(et, a.Count) : (IList)Activator.CreateInstance(ft);
                for (int i = 0; i < a.Count; i++)
                {
                    object e;
                    if (!Convert(et, a[i], map, depth + 1, out e)) e = a[i];
                    if (array) n[i] = e; else n.Add(e);
                }
                r = n;
                return true;
            }
            Type vt = v.GetType();
            object copy = vt.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(vt, true) : RuntimeHelpers.GetUninitializedObject(vt);
            for (Type t = vt; t != null && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    object fv;
                    if (Convert(f.FieldType, f.GetValue(v), map, depth + 1, out fv)) f.SetValue(copy, fv);
                }
            r = copy;
            return true;
        }
    }
}
