// Stand-in for Unity's UnityEngine.UI InputField (plain, nothing drawn, no keyboard): text, contentType, and focus: Select() or
// ActivateInputField() make it the selected object and focused (isFocused); DeactivateInputField() (or selecting
// something else) unfocuses it and raises onEndEdit with the text, as Unity does when editing ends.
// The host types by setting text and then invoking onEndEdit (or: ActivateInputField, text, DeactivateInputField).
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        public enum ContentType
        {
            Standard = 0,
            Password = 7,
        }

        [Serializable]
        public class SubmitEvent : UnityEvent<string>
        {
        }

        [SerializeField]
        private ContentType m_ContentType = ContentType.Standard;

        [SerializeField]
        private SubmitEvent m_OnEndEdit = new SubmitEvent();

        [SerializeField]
        private string m_Text = "";

        [NonSerialized]
        private bool m_AllowInput;

        public string text
        {
            get { return m_Text; }
            set
            {
                if (value == null)
                    value = "";
                m_Text = value;
            }
        }

        public ContentType contentType
        {
            get { return m_ContentType; }
            set { m_ContentType = value; }
        }

        public SubmitEvent onEndEdit
        {
            get { return m_OnEndEdit; }
            set { m_OnEndEdit = value; }
        }

        public bool isFocused
        {
            get { return m_AllowInput; }
        }

        public void ActivateInputField()
        {
            if (!IsActive() || !IsInteractable())
                return;
            if (EventSystem.current.currentSelectedGameObject != gameObject)
                EventSystem.current.SetSelectedGameObject(gameObject);
            m_AllowInput = true;
        }

        public void DeactivateInputField()
        {
            if (!m_AllowInput)
                return;
            m_AllowInput = false;
            if (IsInteractable())
                m_OnEndEdit.Invoke(m_Text);
        }

        // As Unity: a field that is disabled or hidden stops editing (onEndEdit when it was focused).
        protected override void OnDisable()
        {
            DeactivateInputField();
            base.OnDisable();
        }

        // Nothing is drawn, so there is no label to refresh.
        public void ForceLabelUpdate()
        {
        }

        public override void OnSelect(BaseEventData eventData)
        {
            base.OnSelect(eventData);
            ActivateInputField();
        }

        public override void OnDeselect(BaseEventData eventData)
        {
            DeactivateInputField();
            base.OnDeselect(eventData);
        }
    }
}
