// Stand-in for the Unity engine: Slider (value kept within m_MinValue..maxValue, onValueChanged).
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    /// <summary>
    /// value is clamped to m_MinValue (0 unless a prefab sets it)..maxValue; a change invokes
    /// onValueChanged with the new value. Moving maxValue re-clamps the value.
    /// </summary>
    public class Slider : Selectable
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
