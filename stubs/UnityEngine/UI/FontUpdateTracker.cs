// Stand-in for the Unity engine: FontUpdateTracker as this game's engine build has it (font redirects for language switches, right-to-left flag).
using System.Collections.Generic;

namespace UnityEngine.UI
{
    /// <summary>
    /// s_CacheFontMap holds the enabled Texts by the name of their own font. s_RedirectFontMap
    /// maps a font name to the font to show instead and the factor for the font size: a Text
    /// whose font has that name shows the redirect from the moment it is tracked (enabled), and
    /// RedirectAllTextFontFromCache applies a new redirect to the Texts already tracked.
    /// ResetAllCacheFonts ends a redirect: Texts showing the redirect font get their own font and
    /// size back and the redirect is dropped. useRTL marks a right-to-left language; nothing is
    /// drawn, so it is only kept.
    /// </summary>
    public static class FontUpdateTracker
    {
        public struct YD_FONT_DATA
        {
            public Font font;
            public float sizeAdapter;
        }

        public static bool useRTL;

        public static Dictionary<string, YD_FONT_DATA> s_RedirectFontMap = new Dictionary<string, YD_FONT_DATA>();

        public static Dictionary<string, HashSet<Text>> s_CacheFontMap = new Dictionary<string, HashSet<Text>>();

        internal static void TrackText(Text t)
        {
            string fontName = t.ownFontName;
            if (fontName == null)
            {
                return;
            }
            HashSet<Text> texts;
            if (!s_CacheFontMap.TryGetValue(fontName, out texts))
            {
                texts = new HashSet<Text>();
                s_CacheFontMap[fontName] = texts;
            }
            texts.Add(t);

            YD_FONT_DATA redirect;
            if (s_RedirectFontMap.TryGetValue(fontName, out redirect) && redirect.font != null)
            {
                t.ShowRedirectedFont(redirect.font, redirect.sizeAdapter);
            }
            else
            {
                // A redirect ended while this Text was disabled.
                t.ShowOwnFont();
            }
        }

        internal static void UntrackText(Text t)
        {
            string fontName = t.ownFontName;
            HashSet<Text> texts;
            if (fontName != null && s_CacheFontMap.TryGetValue(fontName, out texts))
            {
                texts.Remove(t);
            }
        }

        public static void RedirectAllTextFontFromCache(string fontName)
        {
            YD_FONT_DATA redirect;
            HashSet<Text> texts;
            if (!s_RedirectFontMap.TryGetValue(fontName, out redirect) || redirect.font == null
                || !s_CacheFontMap.TryGetValue(fontName, out texts))
            {
                return;
            }
            foreach (Text t in new List<Text>(texts))
            {
                if (t != null)
                {
                    t.ShowRedirectedFont(redirect.font, redirect.sizeAdapter);
                }
            }
        }

        public static void ResetAllCacheFonts(string redirectFontName, string fontName)
        {
            s_RedirectFontMap.Remove(fontName);
            HashSet<Text> texts;
            if (!s_CacheFontMap.TryGetValue(fontName, out texts))
            {
                return;
            }
            foreach (Text t in new List<Text>(texts))
            {
                if (t != null && t.font != null && t.font.name == redirectFontName)
                {
                    t.ShowOwnFont();
                }
            }
        }
    }
}
