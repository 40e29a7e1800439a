// Stand-in for the Unity engine: ScrollRect (content, normalized scroll position moved by drags and scrolls).
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// The scroll position is kept as the normalized position: x from 0 (left end) to 1 (right
    /// end), y from 0 (bottom) to 1 (top). Setting it (or one axis) invokes onValueChanged when
    /// it changes; nothing moves on screen. A drag or scroll delivered by UIInput moves it by the
    /// pointer's pixels over the part of the content that does not fit the view (content rect
    /// size minus view rect size, per axis, only along enabled axes), kept within 0..1.
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : UIBehaviour, IDragHandler, IScrollHandler
    {
        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2>
        {
        }

        [SerializeField]
        private RectTransform m_Content;

        [SerializeField]
        private bool m_Horizontal = true;

        [SerializeField]
        private bool m_Vertical = true;

        [SerializeField]
        private RectTransform m_Viewport;

        [SerializeField]
        private Vector2 m_NormalizedPosition = new Vector2(0f, 1f);

        public ScrollRectEvent onValueChanged = new ScrollRectEvent();

        public RectTransform content
        {
            get { return m_Content; }
            set { m_Content = value; }
        }

        public Vector2 normalizedPosition
        {
            get { return m_NormalizedPosition; }
            set
            {
                if (m_NormalizedPosition == value)
                {
                    return;
                }
                m_NormalizedPosition = value;
                onValueChanged.Invoke(m_NormalizedPosition);
            }
        }

        public float horizontalNormalizedPosition
        {
            get { return m_NormalizedPosition.x; }
            set { normalizedPosition = new Vector2(value, m_NormalizedPosition.y); }
        }

        public float verticalNormalizedPosition
        {
            get { return m_NormalizedPosition.y; }
            set { normalizedPosition = new Vector2(m_NormalizedPosition.x, value); }
        }

        private void MoveContentBy(Vector2 pixels)
        {
            RectTransform view = m_Viewport != null ? m_Viewport : GetComponent<RectTransform>();
            if (m_Content == null || view == null)
            {
                return;
            }
            Vector2 hidden = m_Content.rect.size - view.rect.size;
            Vector2 next = m_NormalizedPosition;
            // Content moved right shows more of its left: the position goes toward 0; moved up
            // shows more of its bottom: toward 0 as well.
            if (m_Horizontal && hidden.x > 0f)
            {
                next.x = Mathf.Clamp01(next.x - pixels.x / hidden.x);
            }
            if (m_Vertical && hidden.y > 0f)
            {
                next.y = Mathf.Clamp01(next.y - pixels.y / hidden.y);
            }
            normalizedPosition = next;
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (IsActive())
            {
                MoveContentBy(eventData.delta);
            }
        }

        // A wheel turned up (positive y) moves the content down; on a one-axis view the
        // larger wheel axis drives that axis.
        public virtual void OnScroll(PointerEventData eventData)
        {
            if (!IsActive())
            {
                return;
            }
            Vector2 wheel = eventData.scrollDelta;
            Vector2 pixels = new Vector2(wheel.x, -wheel.y);
            if (m_Vertical && !m_Horizontal)
            {
                pixels = new Vector2(0f, Mathf.Abs(wheel.x) > Mathf.Abs(wheel.y) ? wheel.x : -wheel.y);
            }
            else if (m_Horizontal && !m_Vertical)
            {
                pixels = new Vector2(Mathf.Abs(wheel.y) > Mathf.Abs(wheel.x) ? -wheel.y : wheel.x, 0f);
            }
            MoveContentBy(pixels);
        }
    }
}
