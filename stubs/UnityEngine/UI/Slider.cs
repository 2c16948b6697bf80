// Stand-in for the Unity engine: Slider, a UI value in min..max; a change of value raises onValueChanged.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Slider : Selectable
    {
        [Serializable]
        public class SliderEvent : UnityEvent<float>
        {
        }

        public SliderEvent onValueChanged = new SliderEvent();

        [SerializeField]
        private float m_MinValue;

        [SerializeField]
        private float m_MaxValue = 1f;

        [SerializeField]
        private bool m_WholeNumbers;

        [SerializeField]
        private float m_Value;

        // Changing the bounds re-clamps the value; with m_WholeNumbers the value is rounded.
        public float minValue
        {
            get => m_MinValue;
            set
            {
                m_MinValue = value;
                Set(m_Value);
            }
        }

        public float maxValue
        {
            get => m_MaxValue;
            set
            {
                m_MaxValue = value;
                Set(m_Value);
            }
        }

        public float value
        {
            get => m_Value;
            set => Set(value);
        }

        // Where value lies between minValue (0) and maxValue (1).
        public float normalizedValue
        {
            get => Mathf.Approximately(m_MinValue, m_MaxValue) ? 0f : Mathf.InverseLerp(m_MinValue, m_MaxValue, m_Value);
            set => Set(Mathf.Lerp(m_MinValue, m_MaxValue, value));
        }

        private void Set(float newValue)
        {
            newValue = Mathf.Clamp(newValue, Math.Min(m_MinValue, m_MaxValue), Math.Max(m_MinValue, m_MaxValue));
            if (m_WholeNumbers)
            {
                newValue = Mathf.Round(newValue);
            }
            if (m_Value != newValue)
            {
                m_Value = newValue;
                onValueChanged.Invoke(newValue);
            }
        }
    }
}
