// Part of the stand-in for the Unity engine: Resources.Load of text prefabs, text assets and placeholder art.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text ?? ""; }
        public string text { get; }
        /// <summary>
        /// Re-encodes the text as UTF-8, so the result can differ from the file's raw bytes, which
        /// Unity returns.
        /// </summary>
        public byte[] bytes => System.Text.Encoding.UTF8.GetBytes(text);
        public override string ToString() => text;
    }

    public static class Resources
    {
        static readonly Dictionary<string, GameObject> templates = new Dictionary<string, GameObject>();
        static readonly Dictionary<string, Object> art = new Dictionary<string, Object>();
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        static readonly Type[] artTypes = { typeof(Sprite), typeof(Texture), typeof(Texture2D), typeof(Material), typeof(AudioClip) };

        static string Base => Path.Combine(AppContext.BaseDirectory, "Resources");

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (string.IsNullOrEmpty(path)) return null;
            var type = systemTypeInstance ?? typeof(Object);
            if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                var t = Prefab(path);
                if (t != null) return type == typeof(Object) || type == typeof(GameObject) ? t : (Object)t.GetComponent(type);
                if (type != typeof(Object)) return null;
            }
            if (type == typeof(Object) || type == typeof(TextAsset))
            {
                // Only these three extensions are looked up, while Unity also loads others, such
                // as .bytes and .csv, as text assets.
                foreach (var ext in new[] { ".xml", ".json", ".txt" })
                {
                    var f = Path.Combine(Base, path + ext);
                    if (File.Exists(f)) return new TextAsset(File.ReadAllText(f)) { name = Path.GetFileName(path) };
                }
                return null;
            }
            // Art objects are created empty on first request and cached per type and path whether
            // or not any file exists, unlike Unity, which returns null for a missing asset.
            if (artTypes.Contains(type))
            {
                string key = type.Name + ":" + path;
                if (!art.TryGetValue(key, out var o))
                {
                    o = (Object)Activator.CreateInstance(type, true);
                    o.name = Path.GetFileName(path);
                    art[key] = o;
                }
                return o;
            }
            return null;
        }

        internal static void ClearCache() { templates.Clear(); art.Clear(); }

        static GameObject Prefab(string path)
        {
            if (templates.TryGetValue(path, out var g)) return g;
            // Prefabs are read from a line-based .prefab text file parsed below, not from Unity's
            // serialized asset format.
            var file = Path.Combine(Base, path + ".prefab");
            if (!File.Exists(file)) return null;
            g = Parse(Path.GetFileName(path), File.ReadAllLines(file), file);
            templates[path] = g;
            return g;
        }

        static GameObject Parse(string rootName, string[] lines, string file)
        {
            var root = new GameObject(rootName, false);
            for (int n = 0; n < lines.Length; n++)
            {
                string line = lines[n].Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                string text = null;
                int ti = line.IndexOf(" text=", StringComparison.Ordinal);
                if (ti >= 0) { text = line.Substring(ti + 6).Replace("\\n", "\n"); line = line.Substring(0, ti); }
                string nodePath = null;
                if (line.StartsWith("\""))
                {
                    int close = line.IndexOf('"', 1);
                    nodePath = line.Substring(1, close - 1);
                    line = "." + line.Substring(close + 1);
                }
                var tokens = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (tokens.Length == 0) continue;
                var g = Node(root, nodePath ?? tokens[0]);
                var settings = new List<(string, string)>();
                foreach (var tok in tokens.Skip(1))
                {
                    int eq = tok.IndexOf('=');
                    if (eq > 0) { settings.Add((tok.Substring(0, eq), tok.Substring(eq + 1))); continue; }
                    var type = FindType(tok);
                    if (type == null) { Debug.LogWarning(file + ":" + (n + 1) + ": unknown component type " + tok); continue; }
                    if (g.GetComponent(type) == null || type == typeof(RectTransform)) g.AddComponent(type);
                }
                if (text != null) settings.Add(("text", text));
                foreach (var (k, v) in settings)
                {
                    try { Apply(g, k, v); }
                    catch (Exception ex) { Debug.LogWarning(file + ":" + (n + 1) + ": bad setting " + k + "=" + v + " (" + ex.Message + ")"); }
                }
            }
            return root;
        }

        static GameObject Node(GameObject root, string path)
        {
            if (path == ".") return root;
            var t = root.transform;
            foreach (var part in path.Split('/'))
            {
                if (part.Length == 0 || part == ".") continue;
                var next = t.Find(part);
                if (next == null)
                {
                    var g = new GameObject(part, false);
                    g.transform.AttachRaw(t);
                    next = g.transform;
                }
                t = next;
            }
            return t.gameObject;
        }

        static Vector3 V(string s)
        {
            var p = s.Split(',').Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
            return new Vector3(p[0], p.Length > 1 ? p[1] : 0, p.Length > 2 ? p[2] : 0);
        }

        static void Apply(GameObject g, string key, string value)
        {
            switch (key)
            {
                case "active": g.SetActiveRaw(value != "0"); break;
                case "layer": g.layer = int.Parse(value, CultureInfo.InvariantCulture); break;
                case "pos": g.transform.localPosition = V(value); break;
                case "rot": g.transform.localEulerAngles = V(value); break;
                case "scale": g.transform.localScale = V(value); break;
                case "size":
                    {
                        var v = V(value);
                        if (g.GetComponent<BoxCollider>() is BoxCollider b) b.size = v;
                        if (g.GetComponent<CharacterController>() is CharacterController c) { c.radius = Math.Max(v.x, v.z) / 2; c.height = v.y; }
                        if (g.transform is RectTransform rt && g.GetComponent<Collider>() == null) rt.sizeDelta = v;
                        break;
                    }
                case "center":
                    {
                        var v = V(value);
                        if (g.GetComponent<BoxCollider>() is BoxCollider b) b.center = v;
                        if (g.GetComponent<CharacterController>() is CharacterController c) c.center = v;
                        break;
                    }
                case "trigger": foreach (var c in g.comps.OfType<Collider>()) c.isTrigger = value != "0"; break;
                case "text": if (g.GetComponent<UI.Text>() is UI.Text t) t.text = value; break;
                case "sprite": if (g.GetComponent<UI.Image>() is UI.Image im) im.sprite = (Sprite)Load(value, typeof(Sprite)); break;
                default: Debug.LogWarning("prefab: unknown setting " + key); break;
            }
        }

        static Type FindType(string name)
        {
            if (types.TryGetValue(name, out var t)) return t;
            bool full = name.Contains('.');
            Func<Type, bool> match = x => typeof(Component).IsAssignableFrom(x) && (full ? x.FullName == name : x.Name == name);
            t = typeof(Object).Assembly.GetTypes().FirstOrDefault(x => x.IsPublic && match(x));
            if (t == null)
                foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    if (asm == typeof(Object).Assembly || asm.IsDynamic) continue;
                    Type[] all;
                    try { all = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { all = e.Types.Where(x => x != null).ToArray(); }
                    t = all.FirstOrDefault(match);
                    if (t != null) break;
                }
            if (t != null) types[name] = t;
            return t;
        }
    }
}
