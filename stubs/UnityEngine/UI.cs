// Part of the stand-in for the Unity engine: uGUI widgets, events, pointer input and the text screen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void RemoveListener(UnityAction call) => calls.Remove(call);
        public void RemoveAllListeners() => calls.Clear();
        public void Invoke() { foreach (var c in calls.ToArray()) c(); }
    }

    public abstract class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void RemoveListener(UnityAction<T0> call) => calls.Remove(call);
        public void RemoveAllListeners() => calls.Clear();
        public void Invoke(T0 arg0) { foreach (var c in calls.ToArray()) c(arg0); }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }

    public class BaseEventData { }

    public class PointerEventData : BaseEventData
    {
        public Vector2 position { get; set; }
        public Vector2 pressPosition { get; set; }
        public Vector2 delta { get; set; }
    }

    public abstract class UIBehaviour : MonoBehaviour { }

    public static class PointerInput
    {
        static Vector2 press, last;

        public static bool Click(GameObject go) => Send<IPointerClickHandler>(go, h => h.OnPointerClick(Data(Input.mousePosition)));

        public static bool Down(GameObject go, Vector2 pos)
        {
            Input.mousePosition = pos;
            press = last = pos;
            return Send<IPointerDownHandler>(go, h => h.OnPointerDown(Data(pos)));
        }
        public static bool Drag(GameObject go, Vector2 pos)
        {
            Input.mousePosition = pos;
            var d = Data(pos);
            last = pos;
            return Send<IDragHandler>(go, h => h.OnDrag(d));
        }
        public static bool Up(GameObject go, Vector2 pos)
        {
            Input.mousePosition = pos;
            var d = Data(pos);
            last = pos;
            return Send<IPointerUpHandler>(go, h => h.OnPointerUp(d));
        }

        static PointerEventData Data(Vector2 pos) => new PointerEventData { position = pos, pressPosition = press, delta = pos - last };

        static bool Send<T>(GameObject go, Action<T> call) where T : class
        {
            if (!Object.Alive(go) || !go.activeInHierarchy) return false;
            bool any = false;
            foreach (var c in go.comps.ToArray())
            {
                if (!(c is T h) || c.destroyed || c is Behaviour b && !b.enabled) continue;
                any = true;
                try { call(h); }
                catch (Exception ex) { Messages.Report(ex, c, typeof(T).Name); }
            }
            return any;
        }
    }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        Color col = Color.white;
        public virtual Color color { get => col; set => col = value; }
        internal override void CopyFrom(Component src, Func<object, object> remap) { base.CopyFrom(src, remap); col = ((Graphic)src).col; }
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        string t = "";
        public virtual string text { get => t; set => t = value ?? ""; }
        public int fontSize { get; set; } = 14;
        public TextAnchor alignment { get; set; }
        internal override void CopyFrom(Component src, Func<object, object> remap)
        {
            base.CopyFrom(src, remap);
            var s = (Text)src; t = s.t; fontSize = s.fontSize; alignment = s.alignment;
        }
    }

    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }
        /// <summary>
        /// The setter stores any value as given, unlike Unity's Image, which clamps fillAmount into
        /// 0..1.
        /// </summary>
        public float fillAmount { get; set; } = 1;
        /// <summary>
        /// This does nothing in the stub, whereas Unity resizes the RectTransform to the sprite's
        /// pixel size.
        /// </summary>
        public virtual void SetNativeSize() { }
        internal override void CopyFrom(Component src, Func<object, object> remap)
        {
            base.CopyFrom(src, remap);
            var s = (Image)src; sprite = s.sprite; fillAmount = s.fillAmount;
        }
    }

    public class Selectable : UIBehaviour { }

    public class InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string> { }
        string t = "";
        public string text
        {
            get => t;
            set { value = value ?? ""; if (t == value) return; t = value; onValueChanged?.Invoke(t); }
        }
        public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();
        internal override void CopyFrom(Component src, Func<object, object> remap) { base.CopyFrom(src, remap); t = ((InputField)src).t; }
    }

    internal static class ScreenPrinter
    {
        internal static string Print()
        {
            var sb = new StringBuilder();
            foreach (var g in Scene.objects.ToArray())
                if (!g.destroyed && g.transform.parentT == null && g.activeInHierarchy) Node(g, 0, sb);
            var music = new List<string>();
            foreach (var g in Scene.objects.ToArray())
                if (!g.destroyed && g.activeInHierarchy)
                    foreach (var c in g.comps)
                        if (c is AudioSource a && a.loop && a.isPlaying && a.clip != null) music.Add(a.clip.name);
            sb.Append("music: ").Append(music.Count == 0 ? "-" : string.Join(", ", music)).Append('\n');
            if (LightmapSettings.lightmaps.Length > 0) sb.Append("fog: ").Append(RenderSettings.fogColor).Append('\n');   // a scene that set its lighting
            if (Audio.sounds.Count > 0) sb.Append("sounds: ").Append(string.Join(", ", Audio.sounds)).Append('\n');
            Audio.sounds.Clear();
            return sb.ToString();
        }

        static bool Node(GameObject g, int depth, StringBuilder sb)
        {
            if (!g.activeSelf) return false;
            var line = new StringBuilder(new string(' ', depth * 2)).Append(g.name);
            bool has = false;
            foreach (var c in g.comps)
            {
                if (c is Text t && t.enabled) { line.Append(" \"").Append(t.text.Replace("\n", "\\n")).Append('"'); has = true; }
                else if (c is Image im && im.enabled) { line.Append(" [").Append(Object.Alive(im.sprite) ? im.sprite.name : "-").Append(']'); has = true; }
                else if (c is InputField f && f.enabled) line.Append(" input=\"").Append(f.text).Append('"');
            }
            var sub = new StringBuilder();
            bool any = false;
            foreach (var k in g.transform.kids.ToArray()) any |= Node(k.go, depth + 1, sub);
            if (!has && !any) return false;
            sb.Append(line).Append('\n').Append(sub);
            return true;
        }
    }
}
