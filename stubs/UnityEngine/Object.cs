// Part of the stand-in for the Unity engine: Object, Component, Behaviour, MonoBehaviour, Instantiate/Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        internal readonly int id = ++nextId;
        internal bool destroyed;
        string objName = "";

        public virtual string name { get => objName; set => objName = value ?? ""; }

        internal static bool Alive(Object o) => !(o is null) && !o.destroyed;
        public static implicit operator bool(Object exists) => Alive(exists);
        public static bool operator ==(Object a, Object b)
        {
            bool an = !Alive(a), bn = !Alive(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other) || other == null && !Alive(this);
        public override int GetHashCode() => id;
        public override string ToString() => name + " (" + GetType().FullName + ")";

        public static void Destroy(Object obj) { if (!(obj is null)) Scene.QueueDestroy(obj); }
        public static void DestroyImmediate(Object obj) { if (!(obj is null)) Scene.DestroyNow(obj); }
        /// <summary>
        /// Marks any GameObject, child or root, without a warning, whereas Unity applies this only
        /// to root objects and warns for others.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            var g = target as GameObject ?? (target as Component)?.go;
            if (Alive(g)) g.keepOnLoad = true;
        }
        public static Object Instantiate(Object original) => Cloner.Instantiate(original);
        public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Instantiate(original);

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var list = new List<T>();
            foreach (var g in Scene.objects.ToArray())
            {
                if (g.destroyed || !g.activeInHierarchy) continue;
                if (g is T tg) list.Add(tg);
                foreach (var c in g.comps) if (c is T t && !c.destroyed) list.Add(t);
            }
            return list.ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go?.transform;
        public override string name { get => go != null ? go.name : base.name; set { if (go != null) go.name = value; else base.name = value; } }
        public T GetComponent<T>() => go.GetComponent<T>();
        public Component GetComponent(Type type) => go.GetComponent(type);
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
        /// <summary>
        /// Engine components without an override copy none of their settings on Instantiate, unlike
        /// Unity, which duplicates all of them.
        /// </summary>
        internal virtual void CopyFrom(Component src, Func<object, object> remap) { }
    }

    public class Behaviour : Component
    {
        bool en = true;
        public bool enabled
        {
            get => en;
            set { if (en == value) return; en = value; OnEnabledChanged(); }
        }
        internal virtual void OnEnabledChanged() { }
        internal bool ActiveAndEnabled => en && !destroyed && go != null && go.activeInHierarchy;
        internal override void CopyFrom(Component src, Func<object, object> remap) { en = ((Behaviour)src).en; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, live;

        public Coroutine StartCoroutine(IEnumerator routine) => Coroutines.Start(this, routine);
        public void StopCoroutine(Coroutine routine) => Coroutines.Stop(routine);
        public void StopAllCoroutines() => Coroutines.StopAll(this);

        internal override void OnEnabledChanged()
        {
            if (!awoken || destroyed || go == null || !go.activeInHierarchy) return;
            if (enabled && !live) { live = true; Messages.Send(this, "OnEnable"); }
            else if (!enabled && live) { live = false; Messages.Send(this, "OnDisable"); }
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    // Instantiate: deep copy of a hierarchy, remapping references inside it.
    internal static class Cloner
    {
        internal static Object Instantiate(Object original)
        {
            if (original is null) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is GameObject g) return CloneObject(g, null);
            if (original is Component c) return CloneObject(c.go, c);
            if (original is Material m) return new Material(m) { name = m.name + "(Clone)" };
            // Other objects come back as a fresh instance bearing only the name, with no field
            // copied, unlike Unity, which duplicates their data.
            var copy = (Object)Activator.CreateInstance(original.GetType(), true);
            copy.name = original.name + "(Clone)";
            return copy;
        }

        static Object CloneObject(GameObject src, Component want)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component, Component)>();
            var created = new List<GameObject>();
            var root = CloneTree(src, null, map, pairs, created);
            root.name = src.name + "(Clone)";
            Func<object, object> remap = null;
            remap = v => Remap(v, map, 0);
            foreach (var (s, d) in pairs)
            {
                d.CopyFrom(s, remap);
                CopyFields(s, d, map);
            }
            foreach (var g in created) foreach (var c in g.comps) Scene.Register(c);
            foreach (var g in created)
                if (!g.destroyed && g.activeInHierarchy)
                    foreach (var c in g.comps.ToArray()) Scene.Activate(c);
            return want == null ? root : (Object)map[want];
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map, List<(Component, Component)> pairs, List<GameObject> created)
        {
            var g = new GameObject(src.name, true);
            created.Add(g);
            g.layer = src.layer;
            g.SetActiveRaw(src.activeSelf);
            if (src.transform is RectTransform) g.MakeRect();
            g.transform.CopyFrom(src.transform, null);
            if (parent != null) g.transform.AttachRaw(parent);
            map[src] = g;
            map[src.transform] = g.transform;
            foreach (var c in src.comps)
            {
                if (c is Transform) continue;
                var d = g.AddRaw(c.GetType());
                map[c] = d;
                pairs.Add((c, d));
            }
            foreach (var child in src.transform.kids.ToArray()) CloneTree(child.go, g.transform, map, pairs, created);
            return g;
        }

        static bool IsEngine(Type t) => t.Assembly == typeof(Object).Assembly;

        static void CopyFields(Component s, Component d, Dictionary<object, object> map)
        {
            for (var t = s.GetType(); t != null && !IsEngine(t); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (Serialized(f)) f.SetValue(d, Remap(f.GetValue(s), map, 0));
        }

        static bool Serialized(FieldInfo f) =>
            (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && !f.IsInitOnly && !f.IsLiteral
            && !f.IsDefined(typeof(NonSerializedAttribute), true) && SerializableType(f.FieldType, true);

        static bool SerializableType(Type t, bool allowCollection)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal)) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsValueType && IsEngine(t)) return true;
            if (allowCollection && t.IsArray && t.GetArrayRank() == 1) return SerializableType(t.GetElementType(), false);
            if (allowCollection && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return SerializableType(t.GetGenericArguments()[0], false);
            if (t.IsGenericType || t.IsAbstract || t.IsInterface || typeof(Delegate).IsAssignableFrom(t)) return false;
            return t.IsDefined(typeof(SerializableAttribute), false) && !IsEngine(t) && t.Assembly != typeof(object).Assembly;
        }

        static object Remap(object v, Dictionary<object, object> map, int depth)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out var n) ? n : o;
            var t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || t.IsValueType && IsEngine(t)) return v;
            if (v is Array arr)
            {
                var copy = Array.CreateInstance(t.GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++) copy.SetValue(Remap(arr.GetValue(i), map, depth + 1), i);
                return copy;
            }
            if (v is IList list && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList)Activator.CreateInstance(t);
                foreach (var e in list) copy.Add(Remap(e, map, depth + 1));
                return copy;
            }
            if (depth > 7) return null;
            var obj = t.IsValueType ? v : Activator.CreateInstance(t, true);
            for (var ty = t; ty != null && ty != typeof(object); ty = ty.BaseType)
                foreach (var f in ty.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (Serialized(f)) f.SetValue(obj, Remap(f.GetValue(v), map, depth + 1));
            return obj;
        }
    }
}
