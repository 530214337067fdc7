// Stand-in for Unity's UnityEngine.UI.Slider.

namespace UnityEngine.UI
{
    public class Slider : UnityEngine.UI.Selectable
    {
        float m_MinValue;
        float m_MaxValue = 1f;
        float m_Value;

        public Slider.SliderEvent onValueChanged { get; set; } = new SliderEvent();

        // Changing a bound clamps the value into the new range (telling the listeners if it moves).
        public float maxValue
        {
            get { return m_MaxValue; }
            set
            {
                if (m_MaxValue != value)
                {
                    m_MaxValue = value;
                    Set(m_Value);
                }
            }
        }

        public float minValue
        {
            get { return m_MinValue; }
            set
            {
                if (m_MinValue != value)
                {
                    m_MinValue = value;
                    Set(m_Value);
                }
            }
        }

        /// <summary>
        /// Unity's setter re-applies the value, rounding it at once; here the stored value stays
        /// unrounded until the next Set, though the getter rounds.
        /// </summary>
        public bool wholeNumbers { get; set; }

        // Clamped to minValue..maxValue (rounded with wholeNumbers); a change calls onValueChanged.
        public float value
        {
            get { return wholeNumbers ? Mathf.Round(m_Value) : m_Value; }
            set { Set(value); }
        }

        void Set(float input)
        {
            float newValue = Mathf.Clamp(input, Mathf.Min(m_MinValue, m_MaxValue), Mathf.Max(m_MinValue, m_MaxValue));
            if (wholeNumbers)
            {
                newValue = Mathf.Round(newValue);
            }
            if (m_Value == newValue)
            {
                return;
            }
            m_Value = newValue;
            onValueChanged.Invoke(newValue);
        }
        public class SliderEvent : UnityEngine.Events.UnityEvent<float>
        {
        }
    }
}
