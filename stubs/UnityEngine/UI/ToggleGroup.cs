// Stand-in for Unity's UnityEngine.UI ToggleGroup (plain, nothing drawn): the registered (active and enabled) toggles
// whose group is this one; turning one on turns the others off, and the last one on stays on unless allowSwitchOff
// (SetAllTogglesOff turns them all off).
// (No EnsureValidState at Start: the states the host's tables give are kept, as in Unity 2018.)
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ToggleGroup : UIBehaviour
    {
        [SerializeField]
        private bool m_AllowSwitchOff = false;

        [System.NonSerialized]
        private List<Toggle> m_Toggles = new List<Toggle>();

        public bool allowSwitchOff
        {
            get { return m_AllowSwitchOff; }
            set { m_AllowSwitchOff = value; }
        }

        public void RegisterToggle(Toggle toggle)
        {
            if (!m_Toggles.Contains(toggle))
                m_Toggles.Add(toggle);
        }

        public void UnregisterToggle(Toggle toggle)
        {
            m_Toggles.Remove(toggle);
        }

        private bool Takes(Toggle toggle)
        {
            return toggle != null && toggle.group == this && toggle.IsActive();
        }

        /// <summary>
        /// Unlike Unity, which throws ArgumentException, a toggle that is not registered here is
        /// accepted.
        /// </summary>
        public void NotifyToggleOn(Toggle toggle)
        {
            Toggle[] toggles = m_Toggles.ToArray();
            for (int i = 0; i < toggles.Length; i++)
            {
                if (toggles[i] == toggle || !Takes(toggles[i]))
                    continue;
                toggles[i].isOn = false;
            }
        }

        // As Unity: every toggle of the group off, whether or not the group allows switching off.
        public void SetAllTogglesOff()
        {
            bool oldAllowSwitchOff = m_AllowSwitchOff;
            m_AllowSwitchOff = true;
            Toggle[] toggles = m_Toggles.ToArray();
            for (int i = 0; i < toggles.Length; i++)
                toggles[i].isOn = false;
            m_AllowSwitchOff = oldAllowSwitchOff;
        }

        public bool AnyTogglesOn()
        {
            for (int i = 0; i < m_Toggles.Count; i++)
            {
                if (Takes(m_Toggles[i]) && m_Toggles[i].isOn)
                    return true;
            }
            return false;
        }
    }
}
