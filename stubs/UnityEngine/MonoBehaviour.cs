// Stand-in for UnityEngine's MonoBehaviour (Unity cannot be had here): scripts, their messages, coroutines and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool e_awoken, e_started;
        internal int e_routineGen, e_invokeGen;
        internal Msgs e_msgs;
        Delegate[] e_calls;

        internal Msgs Messages { get { return e_msgs ?? (e_msgs = Msgs.For(GetType())); } }

        // calls the most-derived message method, if the script has one; script exceptions are logged, as Unity does
        internal void Send(Msg m)
        {
            MethodInfo mi = Messages.methods[(int)m];
            if (mi == null) return;
            try
            {
                if (mi.ReturnType != typeof(void))
                {
                    IEnumerator r = mi.Invoke(this, null) as IEnumerator;
                    if (r != null) StartCoroutine(r);
                    return;
                }
                if (e_calls == null) e_calls = new Delegate[(int)Msg.Count];
                Action a = (Action)(e_calls[(int)m] ?? (e_calls[(int)m] = Delegate.CreateDelegate(typeof(Action), this, mi)));
                a();
            }
            catch (Exception e) { Player.LogException(e); }
        }
        internal void Send(Msg m, object arg)
        {
            MethodInfo mi = Messages.methods[(int)m];
            if (mi == null) return;
            try { mi.Invoke(this, mi.GetParameters().Length == 0 ? null : new object[] { arg }); }
            catch (Exception e) { Player.LogException(e); }
        }

        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // On an inactive object this returns null and logs nothing, unlike Unity, which also
            // logs an error.
            if (routine == null || !e_go.activeInHierarchy) return null;
            Coroutine co = new Coroutine(this, routine);
            Player.routines.Add(co);
            co.Step();
            return co;
        }
        public void StopAllCoroutines() { e_routineGen++; }

        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0); }
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            MethodInfo mi = Msgs.Find(GetType(), methodName);
            if (mi == null) return;  // Unity only logs that it could not be called
            Player.invokes.Add(new Invocation { target = this, method = mi, name = methodName, due = Time.e_time + time, rate = repeatRate, gen = e_invokeGen });
        }
        public void CancelInvoke(string methodName) { foreach (Invocation i in Player.invokes) if (i.target == this && i.name == methodName) i.dead = true; }
    }

    internal enum Msg { Awake, OnEnable, Start, Update, LateUpdate, OnGUI, OnDisable, OnDestroy, OnTriggerEnter, OnTriggerStay, OnTriggerExit, OnCollisionEnter, OnCollisionStay, OnCollisionExit, Count }

    // the message methods of a script type, looked up once per type
    internal sealed class Msgs
    {
        public readonly MethodInfo[] methods = new MethodInfo[(int)Msg.Count];
        public bool physics;
        static readonly Dictionary<Type, Msgs> cache = new Dictionary<Type, Msgs>();
        static readonly Dictionary<string, MethodInfo> named = new Dictionary<string, MethodInfo>();
        const BindingFlags Declared = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static Msgs For(Type type)
        {
            Msgs m;
            lock (cache)
            {
                if (cache.TryGetValue(type, out m)) return m;
                m = new Msgs();
                for (int i = 0; i < (int)Msg.Count; i++)
                {
                    Type arg = i >= (int)Msg.OnCollisionEnter ? typeof(Collision) : i >= (int)Msg.OnTriggerEnter ? typeof(Collider) : null;
                    string name = ((Msg)i).ToString();
                    for (Type t = type; t != null && t != typeof(MonoBehaviour) && m.methods[i] == null; t = t.BaseType)
                        foreach (MethodInfo mi in t.GetMethods(Declared))
                        {
                            if (mi.Name != name) continue;
                            ParameterInfo[] ps = mi.GetParameters();
                            if (ps.Length == 0 || (arg != null && ps.Length == 1 && ps[0].ParameterType.IsAssignableFrom(arg))) { m.methods[i] = mi; break; }
                        }
                    if (arg != null && m.methods[i] != null) m.physics = true;
                }
                cache[type] = m;
            }
            return m;
        }

        // a method without parameters by name, private ones too, searched from the script's class up
        public static MethodInfo Find(Type type, string name)
        {
            string key = type.AssemblyQualifiedName + ":" + name;
            MethodInfo found;
            lock (named)
            {
                if (named.TryGetValue(key, out found)) return found;
                for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                    foreach (MethodInfo mi in t.GetMethods(Declared))
                        if (mi.Name == name && mi.GetParameters().Length == 0) { found = mi; break; }
                named[key] = found;
            }
            return found;
        }
    }

    internal sealed class Invocation
    {
        public MonoBehaviour target;
        public MethodInfo method;
        public string name;
        public double due;
        public float rate;
        public int gen;
        public bool dead;
        public bool Alive { get { return !dead && !target.e_destroyed && gen == target.e_invokeGen; } }

        internal static void RunDue()
        {
            List<Invocation> all = Player.invokes;
            int n = all.Count;
            for (int i = 0; i < n; i++)
            {
                Invocation v = all[i];
                if (!v.Alive || v.due > Time.e_time + 1e-5) continue;
                if (v.rate > 0) { v.due += v.rate; if (v.due <= Time.e_time) v.due = Time.e_time + v.rate; }
                else v.dead = true;
                try { v.method.Invoke(v.target, null); }
                catch (Exception e) { Player.LogException(e); }
            }
        }
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    /// <summary>
    /// This has no progress or done state. A coroutine that yields one goes on after a single
    /// frame, unlike Unity, which waits until the operation finishes.
    /// </summary>
    public class AsyncOperation : YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        enum Wait { Frame, Seconds, EndOfFrame, Routine }
        internal readonly MonoBehaviour owner;
        internal bool done;
        readonly int gen;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        Wait wait;
        int frame;
        double until;
        Coroutine other;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner; gen = owner.e_routineGen;
            stack.Push(routine);
        }
        bool Dead { get { return done || owner.e_destroyed || gen != owner.e_routineGen; } }

        bool Ready(bool endOfFrame)
        {
            if (endOfFrame) return wait == Wait.EndOfFrame && frame <= Player.frameCount;
            switch (wait)
            {
                case Wait.Frame: return Player.frameCount > frame;
                case Wait.Seconds: return Player.frameCount > frame && Time.e_time + 1e-5 >= until;
                case Wait.Routine: return other.Dead;
                default: return false;
            }
        }

        // runs to the next yield and notes what it waits for
        internal void Step()
        {
            while (!Dead)
            {
                IEnumerator e = stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception ex) { Player.LogException(ex); done = true; return; }
                if (Dead) return;
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0) { done = true; return; }
                    continue;
                }
                object y = e.Current;
                frame = Player.frameCount;
                if (y is WaitForSeconds) { wait = Wait.Seconds; until = Time.e_time + ((WaitForSeconds)y).seconds; }
                else if (y is WaitForEndOfFrame) { wait = Wait.EndOfFrame; if (!Player.inFrame || Player.endOfFrame) frame++; }
                else if (y is Coroutine) { if (((Coroutine)y).Dead) continue; wait = Wait.Routine; other = (Coroutine)y; }
                else if (y is IEnumerator) { stack.Push((IEnumerator)y); continue; }
                else wait = Wait.Frame;  // null, WWW (already done), AsyncOperation, anything else
                return;
            }
        }

        internal static void RunDue(bool endOfFrame)
        {
            List<Coroutine> all = Player.routines;
            int n = all.Count;
            for (int i = 0; i < n; i++)
            {
                Coroutine c = all[i];
                if (!c.Dead && c.Ready(endOfFrame)) c.Step();
            }
        }
        internal static void Prune() { Player.routines.RemoveAll(c => c.Dead); }
    }
}
