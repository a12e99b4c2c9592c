// Stand-in for Unity's UnityEngine.UI Slider (plain, nothing drawn): value kept between minValue and maxValue (also when
// a new min/max moves it); a drag moves the value to the pointer's place along the slider's width.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Slider : Selectable, IDragHandler
    {
        [SerializeField]
        private float m_MinValue = 0f;

        [SerializeField]
        private float m_MaxValue = 1f;

        [SerializeField]
        private float m_Value;

        public float minValue
        {
            get { return m_MinValue; }
            set
            {
                if (m_MinValue == value)
                    return;
                m_MinValue = value;
                Set(m_Value);
            }
        }

        public float maxValue
        {
            get { return m_MaxValue; }
            set
            {
                if (m_MaxValue == value)
                    return;
                m_MaxValue = value;
                Set(m_Value);
            }
        }

        public virtual float value
        {
            get { return m_Value; }
            set { Set(value); }
        }

        private float ClampValue(float input)
        {
            // Mathf.Clamp(input, minValue, maxValue): the min wins when min > max.
            float newValue = input;
            if (newValue < m_MinValue)
                newValue = m_MinValue;
            else if (newValue > m_MaxValue)
                newValue = m_MaxValue;
            return newValue;
        }

        // As Unity's UpdateDrag, left to right over the slider's own rectangle (nothing projected: the pointer's position
        // is taken in the slider's world space).
        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!isActiveAndEnabled || !IsInteractable())
                return;
            RectTransform rt = transform as RectTransform;
            if ((object)rt == null || rt.rect.width <= 0f)
                return;
            float t = (eventData.position.x - (rt.position.x + rt.rect.x)) / rt.rect.width;
            t = t < 0f ? 0f : (t > 1f ? 1f : t);
            Set(m_MinValue + t * (m_MaxValue - m_MinValue));
        }

        private void Set(float input)
        {
            m_Value = ClampValue(input);
        }
    }
}
