// Stand-in for the Unity engine: Text (string, font, size, alignment; drawing is blank).
using System;

namespace UnityEngine.UI
{
    /// <summary>
    /// While enabled a Text is tracked by FontUpdateTracker under the name of its own font, so a
    /// font redirect (a language switch) can make it show another font at a scaled size, and a
    /// reset can end that. font and fontSize read what is shown; setting them sets the Text's
    /// own font and size (a new font ends any redirect until the Text is tracked again).
    /// </summary>
    public class Text : MaskableGraphic
    {
        [SerializeField]
        protected string m_Text = "";

        [SerializeField]
        private Font m_Font;

        [SerializeField]
        private int m_FontSize = 14;

        [SerializeField]
        private TextAnchor m_Alignment = TextAnchor.UpperLeft;

        // The redirect shown in place of the own font (null: none), and its size factor.
        [NonSerialized]
        private Font m_RedirectFont;

        [NonSerialized]
        private float m_RedirectSizeAdapter = 1f;

        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value ?? ""; }
        }

        public Font font
        {
            get { return m_RedirectFont != null ? m_RedirectFont : m_Font; }
            set
            {
                FontUpdateTracker.UntrackText(this);
                m_RedirectFont = null;
                m_Font = value;
                if (IsActive())
                {
                    FontUpdateTracker.TrackText(this);
                }
            }
        }

        public int fontSize
        {
            get { return m_RedirectFont != null ? Mathf.RoundToInt(m_FontSize * m_RedirectSizeAdapter) : m_FontSize; }
            set { m_FontSize = value; }
        }

        public TextAnchor alignment
        {
            get { return m_Alignment; }
            set { m_Alignment = value; }
        }

        // The name this Text is tracked under: its own font's.
        internal string ownFontName
        {
            get { return m_Font != null ? m_Font.name : null; }
        }

        internal void ShowRedirectedFont(Font shown, float sizeAdapter)
        {
            m_RedirectFont = shown;
            m_RedirectSizeAdapter = sizeAdapter;
        }

        internal void ShowOwnFont()
        {
            m_RedirectFont = null;
            m_RedirectSizeAdapter = 1f;
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            FontUpdateTracker.TrackText(this);
        }

        protected override void OnDisable()
        {
            FontUpdateTracker.UntrackText(this);
            base.OnDisable();
        }
    }
}
