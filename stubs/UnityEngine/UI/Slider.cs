// Stand-in for the Unity engine: Slider (value kept within m_MinValue..maxValue, onValueChanged; set by the pointer).
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// value is clamped to m_MinValue (0 unless a prefab sets it)..maxValue; a change invokes
    /// onValueChanged with the new value. Moving maxValue re-clamps the value. A press or a drag
    /// on an interactable slider sets the value where the pointer is along its rectangle, left
    /// (m_MinValue) to right (maxValue).
    /// </summary>
    public class Slider : Selectable, IDragHandler
    {
        [Serializable]
        public class SliderEvent : UnityEvent<float>
        {
        }

        [SerializeField]
        private float m_MinValue = 0f;

        [SerializeField]
        private float m_MaxValue = 1f;

        [SerializeField]
        protected float m_Value;

        public SliderEvent onValueChanged = new SliderEvent();

        public float maxValue
        {
            get { return m_MaxValue; }
            set
            {
                if (m_MaxValue == value)
                {
                    return;
                }
                m_MaxValue = value;
                Set(m_Value);
            }
        }

        public virtual float value
        {
            get { return m_Value; }
            set { Set(value); }
        }

        public override void OnPointerDown(PointerEventData eventData)
        {
            base.OnPointerDown(eventData);
            SetFromPointer(eventData);
        }

        public void OnDrag(PointerEventData eventData)
        {
            SetFromPointer(eventData);
        }

        private void SetFromPointer(PointerEventData eventData)
        {
            RectTransform rt = transform as RectTransform;
            Vector2 local;
            if (!IsActive() || !IsInteractable() || rt == null || rt.rect.width <= 0f
                || !RectTransformUtility.ScreenPointToLocalPointInRectangle(rt, eventData.position, null, out local))
            {
                return;
            }
            Set(Mathf.Lerp(m_MinValue, m_MaxValue, Mathf.Clamp01((local.x - rt.rect.x) / rt.rect.width)));
        }

        private void Set(float input)
        {
            float clamped = Mathf.Clamp(input, m_MinValue, m_MaxValue);
            if (m_Value == clamped)
            {
                return;
            }
            m_Value = clamped;
            onValueChanged.Invoke(clamped);
        }
    }
}
