// Part of the stand-in for the Unity engine: the player loop, scene registry, messages, coroutines and Time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        public const float FrameStep = 1f / 30f;
        public const float FixedStep = 0.02f;   // Unity's default fixed time step
        static float fixedAccum;

        public static void Step()
        {
            Time.BeginFrame();
            Input.BeginFrame();
            var list = Scene.behaviours.ToArray();
            foreach (var b in list)
                if (b is MonoBehaviour mb && mb.live && !mb.started && !mb.destroyed)
                {
                    mb.started = true;
                    if (Messages.Send(mb, "Start") is IEnumerator e && mb.live) Coroutines.Start(mb, e);
                }
            foreach (var b in list)
            {
                if (b is MonoBehaviour mb) { if (mb.live && mb.started && !mb.destroyed) Messages.Send(mb, "Update"); }
                else if (b is Animator a && a.ActiveAndEnabled) a.Tick();
            }
            Coroutines.ResumeAll();
            // Unity runs FixedUpdate before Update. This loop runs it after Update and coroutines,
            // at most three times per frame, and then drops any backlog larger than one step.
            fixedAccum += Time.deltaTime;
            for (int n = 0; n < 3 && Time.fixedDeltaTime > 0 && fixedAccum >= Time.fixedDeltaTime - 1e-5f; n++)
            {
                fixedAccum -= Time.fixedDeltaTime;
                Time.inFixed = true;
                try { Run(list, "FixedUpdate"); } finally { Time.inFixed = false; }
            }
            if (fixedAccum > Time.fixedDeltaTime) fixedAccum = 0;
            if (Time.timeScale > 0) Physics.DetectTriggers();   // no physics step while time stands still
            Run(list, "LateUpdate");
            Scene.EndOfFrame();
        }

        static void Run(Behaviour[] list, string msg)
        {
            foreach (var b in list)
                if (b is MonoBehaviour mb && mb.live && mb.started && !mb.destroyed) Messages.Send(mb, msg);
        }

        public static void Run(float seconds)
        {
            int n = (int)Math.Ceiling(seconds / FrameStep - 1e-4);
            for (int i = 0; i < n; i++) Step();
        }

        public static void Reset()
        {
            Random.InitState(0);
            foreach (var g in Scene.objects.ToArray())
                if (!g.destroyed && g.transform.parentT == null) Scene.DestroyNow(g);
            foreach (var g in Scene.objects.ToArray()) if (!g.destroyed) Scene.DestroyNow(g);
            Scene.objects.Clear();
            Scene.behaviours.Clear();
            Scene.colliders.Clear();
            Scene.pending.Clear();
            Coroutines.all.Clear();
            Physics.Clear();
            Input.Clear();
            Audio.Clear();
            Resources.ClearCache();
            Time.Reset();
            fixedAccum = 0;
            LightmapSettings.lightmaps = new LightmapData[0];
        }

        public static string PrintScreen() => Screen.Print();

        public static void UnloadScene()
        {
            LightmapSettings.lightmaps = new LightmapData[0];
            foreach (var g in Scene.objects.ToArray())
                if (!g.destroyed && g.transform.parentT == null && !g.keepOnLoad) Object.Destroy(g);
        }
    }

    public static class Time
    {
        static double t, ut;
        public static float deltaTime => inFixed ? fixedDeltaTime : dt;
        static float dt = EngineLoop.FrameStep;
        internal static bool inFixed;
        static float scale = 1;
        /// <summary>
        /// Fixed at one thirtieth of a second. unscaledTime and realtimeSinceStartup also advance
        /// by that step each frame, instead of following the clock as in Unity.
        /// </summary>
        public static float unscaledDeltaTime => EngineLoop.FrameStep;
        public static float time => (float)t;
        public static float unscaledTime => (float)ut;
        public static float realtimeSinceStartup => (float)ut;
        public static int frameCount { get; private set; }
        public static float timeScale { get => scale; set => scale = value < 0 ? 0 : value; }
        public static float fixedDeltaTime { get; set; } = EngineLoop.FixedStep;

        internal static void BeginFrame()
        {
            frameCount++;
            dt = EngineLoop.FrameStep * scale;
            ut += EngineLoop.FrameStep;
            t += dt;
        }
        internal static void Reset() { t = ut = 0; frameCount = 0; scale = 1; dt = EngineLoop.FrameStep; fixedDeltaTime = EngineLoop.FixedStep; }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        internal int waitFrame;
        internal double waitUntil = -1;
        internal object waitFor;
        internal Coroutine() { }
    }

    internal static class Coroutines
    {
        internal static readonly List<Coroutine> all = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour mb, IEnumerator routine)
        {
            if (routine == null) { Debug.LogError("StartCoroutine: routine is null"); return null; }
            if (mb.destroyed || mb.go == null || !mb.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = mb };
            co.stack.Push(routine);
            all.Add(co);
            Advance(co);
            return co;
        }

        internal static void Stop(Coroutine co) { if (co != null) co.done = true; }
        internal static void StopAll(MonoBehaviour mb) { foreach (var co in all) if (co.owner == mb) co.done = true; }

        static void Advance(Coroutine co)
        {
            while (!co.done)
            {
                var e = co.stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception ex) { Messages.Report(ex, co.owner, "coroutine"); co.done = true; return; }
                if (co.done) return;
                if (!more)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) { co.done = true; return; }
                    continue;
                }
                object y = e.Current;
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                co.waitFrame = Time.frameCount;
                co.waitUntil = y is WaitForSeconds w ? Time.time + w.seconds : -1;
                co.waitFor = y is Coroutine || y is WWW ? y : null;
                return;
            }
        }

        internal static void ResumeAll()
        {
            foreach (var co in all.ToArray())
            {
                if (co.done) continue;
                if (!Object.Alive(co.owner)) { co.done = true; continue; }
                if (Time.frameCount <= co.waitFrame) continue;
                if (co.waitFor is Coroutine c && !c.done) continue;
                if (co.waitFor is WWW www && !www.isDone) continue;
                if (co.waitUntil >= 0 && Time.time + 1e-4 < co.waitUntil) continue;
                Advance(co);
            }
            all.RemoveAll(co => co.done);
        }
    }

    internal static class Messages
    {
        static readonly Dictionary<(Type, string), MethodInfo> cache = new Dictionary<(Type, string), MethodInfo>();

        static MethodInfo Find(Type type, string name)
        {
            if (cache.TryGetValue((type, name), out var m)) return m;
            bool trigger = name.StartsWith("OnTrigger");
            for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (var mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (mi.Name != name || mi.IsGenericMethodDefinition) continue;
                    var ps = mi.GetParameters();
                    // A method with the message's name but other parameters is skipped silently
                    // here, whereas Unity logs a script error for it.
                    if (trigger ? ps.Length == 1 && ps[0].ParameterType.IsAssignableFrom(typeof(Collider)) : ps.Length == 0) { m = mi; break; }
                }
                if (m != null) break;
            }
            cache[(type, name)] = m;
            return m;
        }

        internal static object Send(MonoBehaviour mb, string name, object arg = null)
        {
            var m = Find(mb.GetType(), name);
            if (m == null) return null;
            try { return m.Invoke(mb, arg == null ? null : new[] { arg }); }
            catch (TargetInvocationException ex) { Report(ex.InnerException ?? ex, mb, name); }
            return null;
        }

        internal static void Report(Exception ex, Object where, string what)
        {
            string who = where is null ? "?" : where.GetType().Name + " on '" + (Object.Alive(where) || where is Component ? SafeName(where) : "?") + "'";
            Debug.LogError(ex.GetType().Name + ": " + ex.Message + " [" + who + " " + what + "]\n" + ex.StackTrace);
        }
        static string SafeName(Object o) { try { return o.name; } catch { return "?"; } }
    }

    internal static class Scene
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
        internal static readonly List<Collider> colliders = new List<Collider>();
        internal static readonly List<Object> pending = new List<Object>();

        internal static void Register(Component c)
        {
            if (c is MonoBehaviour || c is Animator) behaviours.Add((Behaviour)c);
            else if (c is Collider col) colliders.Add(col);
        }

        internal static void Activate(Component c)
        {
            if (!(c is MonoBehaviour mb) || mb.destroyed || !mb.go.activeInHierarchy) return;
            if (!mb.awoken) { mb.awoken = true; Messages.Send(mb, "Awake"); }
            if (mb.enabled && !mb.live && !mb.destroyed && mb.go.activeInHierarchy) { mb.live = true; Messages.Send(mb, "OnEnable"); }
        }

        internal static void Deactivate(Component c)
        {
            if (!(c is MonoBehaviour mb)) return;
            if (mb.live) { mb.live = false; Messages.Send(mb, "OnDisable"); }
            Coroutines.StopAll(mb);
        }

        static void Subtree(GameObject g, List<GameObject> list)
        {
            list.Add(g);
            foreach (var k in g.transform.kids.ToArray()) Subtree(k.go, list);
        }

        internal static void ChangeHierarchy(GameObject root, Action change)
        {
            var list = new List<GameObject>();
            Subtree(root, list);
            var was = list.Select(g => g.activeInHierarchy).ToArray();
            change();
            for (int i = 0; i < list.Count; i++)
            {
                var g = list[i];
                if (g.destroyed) continue;
                bool now = g.activeInHierarchy;
                if (now == was[i]) continue;
                foreach (var c in g.comps.ToArray())
                {
                    if (now) Activate(c); else Deactivate(c);
                }
            }
        }

        internal static void QueueDestroy(Object o)
        {
            if (!o.destroyed && !pending.Contains(o)) pending.Add(o);
        }

        internal static bool DestroyPending(Transform t)
        {
            if (pending.Count == 0) return false;
            for (; t != null; t = t.parentT) if (pending.Contains(t.go)) return true;
            return false;
        }

        internal static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject g)
            {
                var list = new List<GameObject>();
                Subtree(g, list);
                foreach (var x in list) foreach (var c in x.comps.ToArray()) Deactivate(c);
                foreach (var x in list)
                    foreach (var c in x.comps.ToArray())
                        if (c is MonoBehaviour mb && mb.awoken) Messages.Send(mb, "OnDestroy");
                g.transform.Detach();
                foreach (var x in list)
                {
                    foreach (var c in x.comps) c.destroyed = true;
                    x.destroyed = true;
                    x.inScene = false;
                }
            }
            else if (o is Transform) Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            else if (o is Component c)
            {
                Deactivate(c);
                if (c is MonoBehaviour mb && mb.awoken) Messages.Send(mb, "OnDestroy");
                c.go?.comps.Remove(c);
                c.destroyed = true;
            }
            else o.destroyed = true;
        }

        internal static void EndOfFrame()
        {
            while (pending.Count > 0)
            {
                var batch = pending.ToArray();
                pending.Clear();
                foreach (var o in batch) DestroyNow(o);
            }
            objects.RemoveAll(g => g.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
            colliders.RemoveAll(c => c.destroyed);
        }
    }
}
