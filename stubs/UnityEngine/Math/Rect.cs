// Stand-in for the Unity engine: Rect, a rectangle from a corner and a size.
using System.Globalization;

namespace UnityEngine
{
    public struct Rect
    {
        private float m_XMin;
        private float m_YMin;
        private float m_Width;
        private float m_Height;

        public Rect(float x, float y, float width, float height)
        {
            m_XMin = x;
            m_YMin = y;
            m_Width = width;
            m_Height = height;
        }

        public float x { get { return m_XMin; } }
        public float y { get { return m_YMin; } }
        public float width { get { return m_Width; } }
        public float height { get { return m_Height; } }

        public Vector2 size
        {
            get { return new Vector2(m_Width, m_Height); }
        }

        private float xMin { get { return m_XMin; } }
        private float yMin { get { return m_YMin; } }
        private float xMax { get { return m_XMin + m_Width; } }
        private float yMax { get { return m_YMin + m_Height; } }

        // A point on the low edges counts as inside, one on the high edges does not (negative sizes allowed).
        public bool Contains(Vector2 point)
        {
            return point.x >= Mathf.Min(xMin, xMax) && point.x < Mathf.Max(xMin, xMax)
                && point.y >= Mathf.Min(yMin, yMax) && point.y < Mathf.Max(yMin, yMax);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", x, y, width, height);
        }
    }
}
