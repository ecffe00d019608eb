// Part of the stand-in for the Unity engine: audio sources and clips (nothing is heard; the screen lists them).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AudioClip : Object { internal AudioClip() { } }

    public sealed class AudioSource : Behaviour
    {
        bool playing;
        float startedAt;
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1;
        public bool mute { get; set; }
        /// <summary>
        /// A non-looping sound counts as playing for one unscaled second here, whereas Unity goes
        /// by the clip's length.
        /// </summary>
        public bool isPlaying => playing && ActiveAndEnabled && (loop || Time.unscaledTime < startedAt + 1f);

        public void Play()
        {
            playing = true;
            startedAt = Time.unscaledTime;
            if (!loop && clip != null && ActiveAndEnabled) Audio.sounds.Add(clip.name);
        }
        public void Stop() => playing = false;
        public void PlayOneShot(AudioClip clip) { if (clip != null && ActiveAndEnabled) Audio.sounds.Add(clip.name); }

        internal override void CopyFrom(Component src, Func<object, object> remap)
        {
            base.CopyFrom(src, remap);
            var a = (AudioSource)src; clip = a.clip; loop = a.loop; volume = a.volume; mute = a.mute;
        }
    }

    internal static class Audio
    {
        internal static readonly List<string> sounds = new List<string>();
        internal static void Clear() => sounds.Clear();
    }
}
