// Stand-in for the Unity engine: textures, render textures, sprites and fonts; pixels are plain arrays, nothing is drawn.
using System;

namespace UnityEngine
{
    public class Texture : Object
    {
        [SerializeField]
        internal int m_Width;
        [SerializeField]
        internal int m_Height;
        [SerializeField]
        private FilterMode m_FilterMode = FilterMode.Bilinear;

        protected Texture()
        {
        }

        public virtual int width
        {
            get { return m_Width; }
        }

        public virtual int height
        {
            get { return m_Height; }
        }

        public FilterMode filterMode
        {
            get { return m_FilterMode; }
            set { m_FilterMode = value; }
        }
    }

    public sealed class Texture2D : Texture
    {
        // Row by row from the bottom left, as Unity lays out GetPixels; allocated on first use.
        private Color[] m_Pixels;
        private readonly TextureFormat m_Format;

        // For textures the engine loads blank.
        private Texture2D()
        {
        }

        public Texture2D(int width, int height)
            : this(width, height, TextureFormat.RGBA32, true)
        {
        }

        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            m_Width = width;
            m_Height = height;
            m_Format = format;
        }

        public Color[] GetPixels()
        {
            return (Color[])Pixels().Clone();
        }

        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            if (x < 0 || y < 0 || blockWidth < 0 || blockHeight < 0 || x + blockWidth > m_Width || y + blockHeight > m_Height)
            {
                throw new ArgumentException("Texture2D.GetPixels: the block is outside the texture.");
            }
            Color[] pixels = Pixels();
            Color[] block = new Color[blockWidth * blockHeight];
            for (int row = 0; row < blockHeight; row++)
            {
                Array.Copy(pixels, (y + row) * m_Width + x, block, row * blockWidth, blockWidth);
            }
            return block;
        }

        public Color32[] GetPixels32()
        {
            Color[] pixels = Pixels();
            Color32[] result = new Color32[pixels.Length];
            for (int i = 0; i < pixels.Length; i++)
            {
                result[i] = pixels[i];
            }
            return result;
        }

        public void SetPixels(Color[] colors)
        {
            Color[] pixels = Pixels();
            if (colors == null || colors.Length != pixels.Length)
            {
                throw new ArgumentException("Texture2D.SetPixels: the array size does not match the texture.");
            }
            Array.Copy(colors, pixels, pixels.Length);
        }

        // Nothing is rendered headless, so there is no screen to read: the pixels stay as they are.
        public void ReadPixels(Rect source, int destX, int destY)
        {
        }

        public void Apply()
        {
        }

        public void Apply(bool updateMipmaps)
        {
        }

        public bool Resize(int width, int height)
        {
            m_Width = width;
            m_Height = height;
            // Unity leaves the contents undefined after Resize; here dropping the array makes the
            // next pixel read allocate a fresh zeroed array of the new size.
            m_Pixels = null;
            return true;
        }

        // Packs the textures into this one in rows, scaled down together if they do not fit in
        // maxSize, and returns each one's place as a rect in 0..1 texture coordinates.
        public Rect[] PackTextures(Texture2D[] textures, int padding, int maximumAtlasSize)
        {
            int count = textures.Length;
            int[] px = new int[count];
            int[] py = new int[count];
            int usedWidth = 0;
            int usedHeight = 0;
            float scale = 1f;
            for (int attempt = 0; attempt < 32; attempt++)
            {
                int x = 0;
                int y = 0;
                int rowHeight = 0;
                usedWidth = 0;
                usedHeight = 0;
                bool fits = true;
                for (int i = 0; i < count; i++)
                {
                    int w = Mathf.Max(1, (int)(textures[i].width * scale));
                    int h = Mathf.Max(1, (int)(textures[i].height * scale));
                    if (x > 0 && x + w > maximumAtlasSize)
                    {
                        x = 0;
                        y += rowHeight + padding;
                        rowHeight = 0;
                    }
                    px[i] = x;
                    py[i] = y;
                    x += w + padding;
                    rowHeight = Mathf.Max(rowHeight, h);
                    usedWidth = Mathf.Max(usedWidth, px[i] + w);
                    usedHeight = Mathf.Max(usedHeight, y + h);
                    if (usedWidth > maximumAtlasSize || usedHeight > maximumAtlasSize)
                    {
                        fits = false;
                    }
                }
                if (fits)
                {
                    break;
                }
                scale *= 0.5f;
            }
            Resize(PowerOfTwo(usedWidth, maximumAtlasSize), PowerOfTwo(usedHeight, maximumAtlasSize));
            Color[] atlas = Pixels();
            Rect[] rects = new Rect[count];
            for (int i = 0; i < count; i++)
            {
                Texture2D source = textures[i];
                int w = Mathf.Max(1, (int)(source.width * scale));
                int h = Mathf.Max(1, (int)(source.height * scale));
                Color[] from = source.Pixels();
                for (int row = 0; row < h && py[i] + row < m_Height; row++)
                {
                    int sy = Mathf.Min(source.height - 1, (int)(row / scale));
                    for (int col = 0; col < w && px[i] + col < m_Width; col++)
                    {
                        int sx = Mathf.Min(source.width - 1, (int)(col / scale));
                        if (from.Length > 0)
                        {
                            atlas[(py[i] + row) * m_Width + px[i] + col] = from[sy * source.width + sx];
                        }
                    }
                }
                rects[i] = new Rect((float)px[i] / m_Width, (float)py[i] / m_Height, (float)w / m_Width, (float)h / m_Height);
            }
            return rects;
        }

        private Color[] Pixels()
        {
            int size = Math.Max(0, m_Width) * Math.Max(0, m_Height);
            if (m_Pixels == null || m_Pixels.Length != size)
            {
                m_Pixels = new Color[size];
            }
            return m_Pixels;
        }

        private static int PowerOfTwo(int value, int max)
        {
            int result = 1;
            while (result < value)
            {
                result <<= 1;
            }
            return Math.Max(1, Math.Min(result, max));
        }
    }

    public class RenderTexture : Texture
    {
        /// <summary>
        /// depth is not kept here, unlike Unity's RenderTexture, which uses it as the bit count of
        /// its depth buffer.
        /// </summary>
        public RenderTexture(int width, int height, int depth)
        {
            m_Width = width;
            m_Height = height;
        }

        public static RenderTexture active { get; set; }
    }

    public sealed class Sprite : Object
    {
        private Texture2D m_Texture;
        private Rect m_Rect;
        private Vector2 m_Pivot;
        private float m_PixelsPerUnit = 100f;
        private Vector4 m_Border;

        internal Sprite()
        {
        }

        public Texture2D texture { get { return m_Texture; } }
        public Rect rect { get { return m_Rect; } }
        public Rect textureRect { get { return m_Rect; } }
        public Vector4 border { get { return m_Border; } }
        public float pixelsPerUnit { get { return m_PixelsPerUnit; } }

        // Sprites made here are never packed into an atlas by the engine.
        public bool packed { get { return false; } }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return Create(texture, rect, pivot, 100f, 0u, SpriteMeshType.Tight, Vector4.zero);
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, SpriteMeshType meshType, Vector4 border)
        {
            if (texture == null)
            {
                return null;
            }
            // extrude and meshType are dropped here, unlike Unity, which uses them to build the
            // sprite's mesh.
            Sprite sprite = new Sprite();
            sprite.m_Texture = texture;
            sprite.m_Rect = rect;
            sprite.m_Pivot = pivot;
            sprite.m_PixelsPerUnit = pixelsPerUnit;
            sprite.m_Border = border;
            return sprite;
        }
    }

    public sealed class Font : Object
    {
    }
}
