// Stand-in for the Unity engine: Image (sprite, type, fill state; drawing is blank).
namespace UnityEngine.UI
{
    /// <summary>
    /// Keeps Image and RawImage settings as plain fields whose setters only store the value.
    /// </summary>
    public class Image : MaskableGraphic
    {
        /// <summary>
        /// Unity also has Sliced and Tiled; only Simple and Filled exist here.
        /// </summary>
        public enum Type
        {
            Simple = 0,
            Filled = 3
        }

        /// <summary>
        /// Unity also has Horizontal, Vertical, Radial90 and Radial180; only Radial360 exists here.
        /// </summary>
        public enum FillMethod
        {
            Radial360 = 4
        }

        [SerializeField]
        private Sprite m_Sprite;

        [SerializeField]
        private Type m_Type = Type.Simple;

        [SerializeField]
        private bool m_PreserveAspect;

        [SerializeField]
        private FillMethod m_FillMethod = FillMethod.Radial360;

        [SerializeField]
        private float m_FillAmount = 1f;

        [SerializeField]
        private bool m_FillClockwise = true;

        [SerializeField]
        private int m_FillOrigin;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { m_Sprite = value; }
        }

        public Type type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        public bool preserveAspect
        {
            get { return m_PreserveAspect; }
            set { m_PreserveAspect = value; }
        }

        public FillMethod fillMethod
        {
            get { return m_FillMethod; }
            set { m_FillMethod = value; }
        }

        // Kept within 0..1.
        public float fillAmount
        {
            get { return m_FillAmount; }
            set { m_FillAmount = Mathf.Clamp01(value); }
        }

        public bool fillClockwise
        {
            get { return m_FillClockwise; }
            set { m_FillClockwise = value; }
        }

        public int fillOrigin
        {
            get { return m_FillOrigin; }
            set { m_FillOrigin = value; }
        }

        /// <summary>
        /// Sizes the rect to the sprite's pixels at the canvas's 100 reference pixels per unit:
        /// size = sprite rect size * 100 / sprite pixelsPerUnit. Anchors collapse to one point,
        /// as a native size has no stretch.
        /// </summary>
        public void SetNativeSize()
        {
            RectTransform rt = rectTransform;
            if (m_Sprite == null || rt == null)
            {
                return;
            }
            float scale = m_Sprite.pixelsPerUnit > 0 ? 100f / m_Sprite.pixelsPerUnit : 1f;
            rt.anchorMax = rt.anchorMin;
            rt.sizeDelta = new Vector2(m_Sprite.rect.width * scale, m_Sprite.rect.height * scale);
        }
    }

    public class RawImage : MaskableGraphic
    {
        [SerializeField]
        private Texture m_Texture;

        public Texture texture
        {
            get { return m_Texture; }
            set { m_Texture = value; }
        }
    }
}
