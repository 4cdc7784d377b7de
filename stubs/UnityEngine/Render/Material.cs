// Stand-in for Unity (not Unity): Material, Shader and textures; they keep values and render nothing.
using System.Collections.Generic;
namespace UnityEngine
{
    public class Shader : Object
    {
        /// <summary>
        /// Never null, whatever the name; Unity returns null when no shader has that name.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }
    public class Material : Object
    {
        readonly Dictionary<string, object> m_props = new Dictionary<string, object>();
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { shader = source.shader; m_props = new Dictionary<string, object>(source.m_props); renderQueue = source.renderQueue; }
        public Shader shader { get; set; }
        public int renderQueue { get; set; }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        T Get<T>(string n) { object v; return m_props.TryGetValue(n, out v) && v is T ? (T)v : default(T); }
        /// <summary>
        /// True only for properties set on this material, where Unity asks whether the shader
        /// declares one.
        /// </summary>
        public bool HasProperty(string n) { return m_props.ContainsKey(n); }
        public void SetColor(string n, Color c) { m_props[n] = c; }
        public Color GetColor(string n) { return HasProperty(n) ? Get<Color>(n) : Color.white; }
        public void SetFloat(string n, float f) { m_props[n] = f; }
        public void SetInt(string n, int i) { m_props[n] = (float)i; }
        public int GetInt(string n) { return (int)Get<float>(n); }
        public void SetTextureOffset(string n, Vector2 v) { m_props[n + "_ST.o"] = v; }
        public void SetTextureScale(string n, Vector2 v) { m_props[n + "_ST.s"] = v; }
        public Vector2 GetTextureScale(string n) { return HasProperty(n + "_ST.s") ? Get<Vector2>(n + "_ST.s") : Vector2.one; }
        public void SetTexture(string n, Texture t) { m_props[n] = t; }
        public Texture GetTexture(string n) { return Get<Texture>(n); }
    }
    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }
    public class Texture2D : Texture
    {
        Color[] m_pixels;
        public Texture2D(int width, int height) { this.width = width; this.height = height; m_pixels = new Color[width * height]; }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { this.format = format; }
        public TextureFormat format { get; private set; }
        public void ReadPixels(Rect r, int x, int y, bool recalculateMipMaps) { }
        public void Apply() { }
        public void Apply(bool mip) { }
        /// <summary>
        /// Only checks that there is data: nothing is decoded and the size stays, unlike Unity,
        /// which resizes to the image.
        /// </summary>
        public bool LoadImage(byte[] data) { return data != null && data.Length > 0; }
    }
    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
        public static RenderTexture active { get; set; }
        public bool Create() { return true; }
        public void Release() { }
    }
}
