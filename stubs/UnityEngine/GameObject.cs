// Part of the stand-in for the Unity engine: GameObject and its components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        internal bool inScene, keepOnLoad;
        bool self = true;

        public GameObject() : this("New Game Object", true) { }
        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool scene)
        {
            this.name = name;
            var t = new Transform { go = this };
            comps.Add(t);
            inScene = scene;
            if (scene) Scene.objects.Add(this);
        }

        public Transform transform => (Transform)comps[0];
        public GameObject gameObject => this;
        /// <summary>
        /// Takes any int here, while Unity accepts only 0 to 31 and logs an error for other values.
        /// </summary>
        public int layer { get; set; }
        public bool activeSelf => self;
        public bool activeInHierarchy => inScene && ActiveChain;
        internal bool ActiveChain => !destroyed && self && (transform.parentT == null || transform.parentT.go.ActiveChain);

        public void SetActive(bool value)
        {
            if (self == value) return;
            Scene.ChangeHierarchy(this, () => self = value);
        }
        internal void SetActiveRaw(bool value) => self = value;

        internal void MakeRect()
        {
            var old = transform;
            if (old is RectTransform) return;
            var rt = new RectTransform { go = this };
            rt.CopyFrom(old, null);
            rt.parentT = old.parentT;
            if (old.parentT != null) old.parentT.kids[old.parentT.kids.IndexOf(old)] = rt;
            rt.kids.AddRange(old.kids);
            foreach (var k in rt.kids) k.parentT = rt;
            old.kids.Clear();
            old.parentT = null;
            old.destroyed = true;
            comps[0] = rt;
        }

        internal Component AddRaw(Type type)
        {
            if (type == typeof(Transform)) return transform;
            if (type == typeof(RectTransform)) { MakeRect(); return transform; }
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            comps.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type componentType)
        {
            bool isNew = !typeof(Transform).IsAssignableFrom(componentType);
            var c = AddRaw(componentType);
            if (!isNew) return c;
            if (c is ParticleSystem && GetComponent<Renderer>() == null) AddComponent(typeof(ParticleSystemRenderer));
            if (inScene)
            {
                Scene.Register(c);
                if (activeInHierarchy) Scene.Activate(c);
            }
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in comps) if (c is T t) return t;
            return default(T);
        }
        public Component GetComponent(Type type)
        {
            foreach (var c in comps) if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T GetComponentInChildren<T>()
        {
            var all = GetComponentsInChildren<T>(false);
            return all.Length > 0 ? all[0] : default(T);
        }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(this, includeInactive, list);
            return list.ToArray();
        }
        static void Collect<T>(GameObject g, bool inactive, List<T> list)
        {
            if (!inactive && !g.ActiveChain) return;
            foreach (var c in g.comps) if (c is T t) list.Add(t);
            foreach (var k in g.transform.kids) Collect(k.go, inactive, list);
        }

        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            var roots = Scene.objects.Where(g => !g.destroyed && g.transform.parentT == null && g.activeInHierarchy).ToList();
            string path = name.TrimStart('/');
            int slash = path.IndexOf('/');
            if (slash < 0 && !name.StartsWith("/"))
            {
                var r = roots.FirstOrDefault(g => g.name == path);
                if (r != null) return r;
                return Scene.objects.FirstOrDefault(g => !g.destroyed && g.name == path && g.activeInHierarchy);
            }
            string first = slash < 0 ? path : path.Substring(0, slash);
            foreach (var root in roots.Where(g => g.name == first))
            {
                var t = slash < 0 ? root.transform : root.transform.Find(path.Substring(slash + 1));
                if (t != null && t.go.activeInHierarchy) return t.go;
            }
            return null;
        }
    }
}
