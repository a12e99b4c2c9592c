// Stand-in for Unity's UnityEngine.UI Toggle (plain, nothing drawn): isOn, onValueChanged raised when isOn changes
// (not by SetIsOnWithoutNotify),
// and ToggleGroup rules (turning one on turns the others of its group off; the last one stays on unless the group
// allows switching off). OnPointerClick (the host's click) flips isOn when active and interactable. group is
// [NonSerialized]: the engine's wiring does not fill it; the host's scene tables (or code) assign it; Instantiate
// copies it.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Toggle : Selectable
    {
        [Serializable]
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        [NonSerialized]
        private ToggleGroup m_Group;

        public ToggleEvent onValueChanged = new ToggleEvent();

        [SerializeField]
        private bool m_IsOn;

        public ToggleGroup group
        {
            get { return m_Group; }
            set { SetToggleGroup(value, true); }
        }

        // As Unity: only an active and enabled toggle is registered with its group; one that is on when it joins
        // (or becomes active) turns the others of the group off.
        private void SetToggleGroup(ToggleGroup newGroup, bool setMemberValue)
        {
            if (m_Group != null)
                m_Group.UnregisterToggle(this);
            if (setMemberValue)
                m_Group = newGroup;
            if (newGroup != null && IsActive())
                newGroup.RegisterToggle(this);
            if (newGroup != null && m_IsOn && IsActive())
                newGroup.NotifyToggleOn(this);
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            SetToggleGroup(m_Group, false);
        }

        protected override void OnDisable()
        {
            SetToggleGroup(null, false);
            base.OnDisable();
        }

        // Instantiate: the clone keeps its original's group, as Unity copies the serialized m_Group reference (the
        // field is [NonSerialized] here only so that the wiring leaves it alone); it registers when enabled.
        internal override void CopyEngineState(Component from)
        {
            base.CopyEngineState(from);
            m_Group = ((Toggle)from).m_Group;
        }

        public bool isOn
        {
            get { return m_IsOn; }
            set { Set(value, true); }
        }

        public void SetIsOnWithoutNotify(bool value)
        {
            Set(value, false);
        }

        /// <summary>
        /// Unlike Unity, no checkmark graphic fades here. Only m_IsOn and the event change.
        /// </summary>
        private void Set(bool value, bool sendCallback)
        {
            if (m_IsOn == value)
                return;
            m_IsOn = value;
            if (m_Group != null && m_Group.IsActive() && IsActive())
            {
                if (m_IsOn || (!m_Group.AnyTogglesOn() && !m_Group.allowSwitchOff))
                {
                    m_IsOn = true;
                    m_Group.NotifyToggleOn(this);
                }
            }
            if (sendCallback)
                onValueChanged.Invoke(m_IsOn);
        }

        /// <summary>
        /// eventData is ignored, so any button flips the toggle, unlike Unity, which reacts only to
        /// the left one.
        /// </summary>
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (!IsActive() || !IsInteractable())
                return;
            isOn = !isOn;
        }
    }
}
