// Part of the stand-in for the Unity engine: an Animator without a controller asset.
using System;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        internal string state = "Idle";
        internal float stateTime;

        public float speed { get; set; } = 1;

        public void SetTrigger(string name)
        {
            if (name == null) return;
            // Unity only sets a trigger parameter for the controller. This stub plays the named
            // state at once, dropping a trailing "Trigger", so "JumpTrigger" plays "Jump".
            Play(name.EndsWith("Trigger") && name.Length > 7 ? name.Substring(0, name.Length - 7) : name);
        }
        public void ResetTrigger(string name) { }
        public void Play(string stateName) { state = stateName ?? ""; stateTime = 0; }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state, stateTime);

        public static int StringToHash(string name)
        {
            unchecked
            {
                uint h = 2166136261;
                foreach (char ch in name ?? "") { h ^= ch; h *= 16777619; }
                return (int)h;
            }
        }

        internal void Tick() => stateTime += Time.deltaTime * speed;

        internal override void CopyFrom(Component src, Func<object, object> remap)
        {
            base.CopyFrom(src, remap);
            var a = (Animator)src; state = a.state; stateTime = a.stateTime; speed = a.speed;
        }
    }

    public struct AnimatorStateInfo
    {
        readonly string name;
        readonly float time;
        internal AnimatorStateInfo(string name, float time) { this.name = name; this.time = time; }
        public int shortNameHash => Animator.StringToHash(name);
        public float normalizedTime => time / length;
        public float length => 1;
        public bool IsName(string name) => name == this.name || name != null && Animator.StringToHash(name) == shortNameHash;
    }
}
