// Part of the stand-in for the Unity engine: the Transform tree.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Vector3 lp;
        internal Quaternion lr = Quaternion.identity;
        internal Vector3 ls = Vector3.one;
        internal Transform parentT;
        internal readonly List<Transform> kids = new List<Transform>();

        internal Transform() { }

        public int childCount => kids.Count;
        public Transform GetChild(int index) => kids[index];
        public Transform Find(string n)
        {
            if (n == null) return null;
            Transform t = this;
            foreach (var part in n.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform next = null;
                foreach (var k in t.kids) if (k.go.name == part) { next = k; break; }
                if (next == null) return null;
                t = next;
            }
            return t;
        }
        public Transform FindChild(string n) => Find(n);

        public Transform parent { get => parentT; set => SetParent(value, true); }

        public void SetParent(Transform parent, bool worldPositionStays = true)
        {
            if (parent == parentT) return;
            for (var p = parent; p != null; p = p.parentT) if (p == this) return;
            Vector3 wp = position, ws = lossyScale;
            Quaternion wr = rotation;
            Scene.ChangeHierarchy(go, () =>
            {
                Detach();
                if (parent != null) AttachRaw(parent);
                if (worldPositionStays)
                {
                    position = wp;
                    rotation = wr;
                    Vector3 ps = parent != null ? parent.lossyScale : Vector3.one;
                    ls = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
                }
            });
        }

        internal void AttachRaw(Transform parent) { parentT = parent; parent.kids.Add(this); }
        internal void Detach() { if (parentT != null) parentT.kids.Remove(this); parentT = null; }

        public void SetAsLastSibling()
        {
            if (parentT == null) return;
            parentT.kids.Remove(this);
            parentT.kids.Add(this);
        }

        public Vector3 localPosition { get => lp; set => lp = value; }
        public Quaternion localRotation { get => lr; set => lr = value.Norm(); }
        public Vector3 localScale { get => ls; set => ls = value; }
        public Vector3 localEulerAngles { get => lr.eulerAngles; set => lr = Quaternion.Euler(value); }

        public Vector3 position
        {
            get => parentT == null ? lp : parentT.TransformPoint(lp);
            set => lp = parentT == null ? value : parentT.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get { var q = lr; for (var t = parentT; t != null; t = t.parentT) q = t.lr * q; return q; }
            set => lr = (parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value).Norm();
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 lossyScale => parentT == null ? ls : Vector3.Scale(parentT.lossyScale, ls);

        public Vector3 TransformPoint(Vector3 p)
        {
            for (var t = this; t != null; t = t.parentT) p = t.lp + t.lr * Vector3.Scale(t.ls, p);
            return p;
        }
        /// <summary>
        /// InverseTransformPoint is internal here but public in Unity, so game code cannot convert
        /// world points to local ones through it.
        /// </summary>
        internal Vector3 InverseTransformPoint(Vector3 p)
        {
            if (parentT != null) p = parentT.InverseTransformPoint(p);
            var v = Quaternion.Inverse(lr) * (p - lp);
            return new Vector3(Div(v.x, ls.x), Div(v.y, ls.y), Div(v.z, ls.z));
        }
        static float Div(float a, float b) => Math.Abs(b) < 1e-12f ? 0 : a / b;

        public void Translate(Vector3 translation) => position += rotation * translation;
        public void Rotate(Vector3 eulers) => localRotation = lr * Quaternion.Euler(eulers);
        public void LookAt(Transform target)
        {
            if (target is null) return;
            var d = target.position - position;
            if (d.sqrMagnitude < 1e-12f) return;
            rotation = Quaternion.LookRotation(d, Vector3.up);
        }

        internal override void CopyFrom(Component src, Func<object, object> remap)
        {
            var s = (Transform)src;
            lp = s.lp; lr = s.lr; ls = s.ls;
            if (this is RectTransform r && s is RectTransform sr) r.sizeDelta = sr.sizeDelta;
        }
    }

    public sealed class RectTransform : Transform
    {
        internal RectTransform() { }
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
    }
}
