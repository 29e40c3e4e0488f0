// Stand-in for the Unity engine: the asset types the code handles - TextAsset, Texture,
// Texture2D and its settings, Material. They hold their data; nothing is drawn.
using System;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text { get; internal set; } = "";
    }

    public class ScriptableObject : Object
    {
    }

    public enum TextureFormat
    {
        Alpha8 = 1,
        RGB24 = 3,
        RGBA32 = 4,
        ARGB32 = 5
    }

    public enum TextureWrapMode
    {
        Repeat,
        Clamp
    }

    public enum FilterMode
    {
        Point,
        Bilinear,
        Trilinear
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; }
    }

    public class Texture2D : Texture
    {
        Color[] pixels;

        // A blank texture, as a placeholder.
        internal Texture2D() : this(0, 0, TextureFormat.ARGB32, false) { }

        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public Color[] GetPixels()
        {
            return (Color[])pixels.Clone();
        }

        public void SetPixels(Color[] colors)
        {
            if (colors.Length != pixels.Length) throw new ArgumentException("Array size must be at least width*height");
            pixels = (Color[])colors.Clone();
        }

        /// <summary>
        /// Unity clamps or repeats an out-of-range coordinate by the wrap mode; this stub ignores
        /// the call.
        /// </summary>
        public void SetPixel(int x, int y, Color color)
        {
            if (x < 0 || y < 0 || x >= width || y >= height) return;
            pixels[y * width + x] = color;
        }

        public void Apply()
        {
        }
    }

    public class Material : Object
    {
        // A blank material, as a placeholder.
        internal Material() { }

        /// <summary>
        /// Copies only the name and render queue, where Unity also copies the shader and all
        /// properties.
        /// </summary>
        public Material(Material source)
        {
            name = source.name;
            renderQueue = source.renderQueue;
        }

        public int renderQueue { get; set; } = 3000;
    }
}
