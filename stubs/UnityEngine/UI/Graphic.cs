// Stand-in for the Unity engine: Graphic and MaskableGraphic (colour, material, canvas; drawing is blank).
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField]
        private Color m_Color = Color.white;

        [SerializeField]
        protected Material m_Material;

        public virtual Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public virtual Material material
        {
            // A null m_Material gives null here, while Unity's getter returns the default material
            // instead.
            get { return m_Material; }
            set { m_Material = value; }
        }

        public RectTransform rectTransform
        {
            get { return GetComponent<RectTransform>(); }
        }

        public Canvas canvas
        {
            get { return GetComponentInParent<Canvas>(); }
        }

        // Fades what is drawn, not the colour: nothing is drawn here.
        public virtual void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
        }
    }

    /// <summary>
    /// Unity's MaskableGraphic adds masking and culling members such as maskable; this stub adds
    /// nothing to Graphic.
    /// </summary>
    public abstract class MaskableGraphic : Graphic
    {
    }

    /// <summary>
    /// The graphics registered for each canvas (what Unity's raycaster would test).
    /// </summary>
    public static class GraphicRegistry
    {
        private static readonly Dictionary<Canvas, List<Graphic>> s_Graphics =
            new Dictionary<Canvas, List<Graphic>>();

        public static void RegisterGraphicForCanvas(Canvas c, Graphic graphic)
        {
            if (c == null || graphic == null)
            {
                return;
            }
            List<Graphic> graphics;
            if (!s_Graphics.TryGetValue(c, out graphics))
            {
                graphics = new List<Graphic>();
                s_Graphics[c] = graphics;
            }
            if (!graphics.Contains(graphic))
            {
                graphics.Add(graphic);
            }
        }
    }

    [RequireComponent(typeof(Canvas))]
    public class GraphicRaycaster : UIBehaviour
    {
        [SerializeField]
        private bool m_IgnoreReversedGraphics = true;

        public bool ignoreReversedGraphics
        {
            get { return m_IgnoreReversedGraphics; }
            set { m_IgnoreReversedGraphics = value; }
        }
    }
}
