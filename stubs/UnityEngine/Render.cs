// Part of the stand-in for the Unity engine: renderers, materials, textures, sprites and render settings (no drawing).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>();
        internal Material(string name) { this.name = name; }
        internal Material() { }
        public Material(Material source) { name = source.name; foreach (var kv in source.props) props[kv.Key] = kv.Value; }
        public void SetVector(string name, Vector4 value) => props[name] = value;
        public void SetFloat(string name, float value) => props[name] = value;
        public void SetColor(string name, Color value) => props[name] = value;
        public Vector4 GetVector(string name) => props.TryGetValue(name, out var v) && v is Vector4 x ? x : default(Vector4);
    }

    public class Texture : Object { internal Texture() { } }
    public sealed class Texture2D : Texture { internal Texture2D() { } }
    public sealed class Sprite : Object { internal Sprite() { } }

    public class Renderer : Component
    {
        Material own;
        public bool enabled { get; set; } = true;
        public Material sharedMaterial { get; set; }
        public Material material
        {
            get { if (own == null) own = sharedMaterial != null ? new Material(sharedMaterial) { name = sharedMaterial.name + " (Instance)" } : new Material("Default-Material (Instance)"); return own; }
            set { own = value; sharedMaterial = value; }
        }
        internal override void CopyFrom(Component src, Func<object, object> remap)
        {
            var r = (Renderer)src;
            enabled = r.enabled;
            sharedMaterial = r.own ?? r.sharedMaterial;
        }
    }
    public sealed class MeshRenderer : Renderer { }
    public sealed class SkinnedMeshRenderer : Renderer { }
    public sealed class ParticleSystemRenderer : Renderer { }

    public sealed class ParticleSystem : Component
    {
        /// <summary>
        /// Stays false until Play is called, so Unity's default Play On Awake is not imitated; Play
        /// and Stop only set this flag and simulate nothing.
        /// </summary>
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public enum FogMode { Linear = 1, Exponential = 2, ExponentialSquared = 3 }

    public static class RenderSettings
    {
        public static Color fogColor { get; set; }
        public static float fogDensity { get; set; }
        public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;
    }

    public sealed class LightmapData
    {
        public Texture2D lightmapFar { get; set; }
    }

    public static class LightmapSettings
    {
        public static LightmapData[] lightmaps { get; set; } = new LightmapData[0];
    }
}
