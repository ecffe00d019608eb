// Part of the stand-in for the Unity engine: box colliders, triggers and raycasts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        internal virtual void LocalBox(out Vector3 center, out Vector3 size) { center = Vector3.zero; size = Vector3.one; }

        internal void WorldBox(out Vector3 min, out Vector3 max)
        {
            LocalBox(out var c, out var s);
            var t = transform;
            Vector3 wc = t.TransformPoint(c);
            Vector3 ls = t.lossyScale;
            Vector3 ws = new Vector3(Math.Abs(s.x * ls.x), Math.Abs(s.y * ls.y), Math.Abs(s.z * ls.z));
            // Rotation is honoured only by swapping x and z when the y angle is near 90 degrees
            // modulo 180; any other rotation leaves the box axis-aligned, unlike Unity's oriented
            // colliders.
            float ry = t.eulerAngles.y % 180;
            if (Math.Abs(ry - 90) < 1) ws = new Vector3(ws.z, ws.y, ws.x);
            min = wc - ws / 2;
            max = wc + ws / 2;
        }

        internal override void CopyFrom(Component src, Func<object, object> remap)
        {
            var s = (Collider)src;
            enabled = s.enabled; isTrigger = s.isTrigger;
        }
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        internal override void LocalBox(out Vector3 c, out Vector3 s) { c = center; s = size; }
        internal override void CopyFrom(Component src, Func<object, object> remap)
        {
            base.CopyFrom(src, remap);
            var b = (BoxCollider)src; center = b.center; size = b.size;
        }
    }

    public sealed class CharacterController : Collider
    {
        public Vector3 center { get; set; }
        public float height { get; set; } = 2;
        public float radius { get; set; } = 0.5f;
        /// <summary>
        /// Always false, unlike Unity, which reports whether the last Move touched ground.
        /// </summary>
        public bool isGrounded => false;
        /// <summary>
        /// Move shifts the position directly and only stops on a floor below; unlike Unity, it
        /// neither blocks sideways or upward motion nor slides along obstacles.
        /// </summary>
        public void Move(Vector3 motion)
        {
            WorldBox(out var min, out _);
            transform.position += motion;
            if (motion.y < 0) Physics.StopOnFloor(this, min.y);
        }
        /// <summary>
        /// A box 2·radius wide stands in for the capsule that Unity uses.
        /// </summary>
        internal override void LocalBox(out Vector3 c, out Vector3 s) { c = center; s = new Vector3(2 * radius, Math.Max(height, 2 * radius), 2 * radius); }
        internal override void CopyFrom(Component src, Func<object, object> remap)
        {
            base.CopyFrom(src, remap);
            var b = (CharacterController)src; center = b.center; height = b.height; radius = b.radius;
        }
    }

    public struct RaycastHit
    {
        internal Vector3 p; internal Collider c; internal float d;
        public Vector3 point => p;
        public Collider collider => c;
        public Transform transform => c != null ? c.transform : null;
        public float distance => d;
    }

    public static class Physics
    {
        struct Box { public Collider c; public Vector3 min, max; }
        static Dictionary<long, (Collider, Collider)> touching = new Dictionary<long, (Collider, Collider)>();

        // an object whose Destroy is pending takes no part: in Unity it is gone before the next physics step
        static bool Usable(Collider c) => !c.destroyed && c.enabled && c.go.activeInHierarchy && !Scene.DestroyPending(c.transform);

        static List<Box> Boxes()
        {
            var list = new List<Box>();
            foreach (var c in Scene.colliders)
                if (Usable(c)) { c.WorldBox(out var mn, out var mx); list.Add(new Box { c = c, min = mn, max = mx }); }
            return list;
        }

        static bool Related(Transform a, Transform b)
        {
            for (var t = a; t != null; t = t.parentT) if (t == b) return true;
            for (var t = b; t != null; t = t.parentT) if (t == a) return true;
            return false;
        }

        internal static void DetectTriggers()
        {
            var boxes = Boxes();
            var now = new Dictionary<long, (Collider, Collider)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                var a = boxes[i];
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    var b = boxes[j];
                    // Unlike Unity, no Rigidbody is needed on either collider for trigger messages
                    // to be sent.
                    if (!a.c.isTrigger && !b.c.isTrigger) continue;
                    if (a.min.x > b.max.x || b.min.x > a.max.x || a.min.y > b.max.y || b.min.y > a.max.y || a.min.z > b.max.z || b.min.z > a.max.z) continue;
                    if (Related(a.c.transform, b.c.transform)) continue;
                    int x = Math.Min(a.c.id, b.c.id), y = Math.Max(a.c.id, b.c.id);
                    now[((long)x << 32) | (uint)y] = (a.c, b.c);
                }
            }
            var before = touching;
            touching = now;
            foreach (var kv in now)
            {
                string msg = before.ContainsKey(kv.Key) ? "OnTriggerStay" : "OnTriggerEnter";
                var (a, b) = kv.Value;
                Send(a, msg, b);
                Send(b, msg, a);
            }
            foreach (var kv in before)
                if (!now.ContainsKey(kv.Key))
                {
                    var (a, b) = kv.Value;
                    Send(a, "OnTriggerExit", b);
                    Send(b, "OnTriggerExit", a);
                }
        }

        static void Send(Collider self, string msg, Collider other)
        {
            if (self.destroyed || self.go == null || !self.go.activeInHierarchy) return;
            foreach (var c in self.go.comps.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed && self.go.activeInHierarchy) Messages.Send(mb, msg, other);
        }

        internal static void Clear() => touching.Clear();

        // a controller moving down stops on the top of a solid (non-trigger) collider that it meets below it
        internal static void StopOnFloor(CharacterController cc, float oldBottom)
        {
            cc.WorldBox(out var mn, out var mx);
            float top = float.NegativeInfinity;
            foreach (var b in Boxes())
                if (!b.c.isTrigger && !Related(b.c.transform, cc.transform) && b.max.y <= oldBottom + 1e-4f && b.max.y > mn.y
                    && b.min.x < mx.x && mn.x < b.max.x && b.min.z < mx.z && mn.z < b.max.z)
                    top = Math.Max(top, b.max.y);
            if (top > float.NegativeInfinity) cc.transform.position += new Vector3(0, top - mn.y, 0);
        }

        /// <summary>
        /// There is no layer mask, so colliders on any layer, Ignore Raycast included, are hit,
        /// unlike Unity's default mask.
        /// </summary>
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity)
        {
            var dir = direction.normalized;
            var hits = new List<RaycastHit>();
            if (dir.sqrMagnitude == 0) return hits.ToArray();
            foreach (var b in Boxes())
            {
                if (Hit(origin, dir, b.min, b.max, out float t) && t <= maxDistance)
                    hits.Add(new RaycastHit { p = origin + dir * t, c = b.c, d = t });
            }
            return hits.ToArray();
        }

        static bool Hit(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float t)
        {
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            t = 0;
            for (int i = 0; i < 3; i++)
            {
                float oi = i == 0 ? o.x : i == 1 ? o.y : o.z;
                float di = i == 0 ? d.x : i == 1 ? d.y : d.z;
                float lo = i == 0 ? min.x : i == 1 ? min.y : min.z;
                float hi = i == 0 ? max.x : i == 1 ? max.y : max.z;
                if (Math.Abs(di) < 1e-9f) { if (oi < lo || oi > hi) return false; continue; }
                float t1 = (lo - oi) / di, t2 = (hi - oi) / di;
                if (t1 > t2) { var s = t1; t1 = t2; t2 = s; }
                tmin = Math.Max(tmin, t1);
                tmax = Math.Min(tmax, t2);
                if (tmin > tmax) return false;
            }
            if (tmin < 0) return false; // origin inside the box: not a hit, as in Unity
            t = tmin;
            return true;
        }
    }
}
