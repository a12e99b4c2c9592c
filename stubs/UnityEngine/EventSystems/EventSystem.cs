// Stand-in for Unity's UnityEngine.EventSystems EventSystem (plain, nothing drawn): the current event system (made
// on first use, on no GameObject and in no scene, yet not "null" as a Unity scene's EventSystem is not), the selected
// object (InputField focus), and RaycastAll, which answers what the host says the pointer is over
// (UnityStandIn.Player.PointerOver) and its ancestors, nearest first.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        private static EventSystem s_Current;

        [System.NonSerialized]
        private GameObject m_CurrentSelected;

        [System.NonSerialized]
        private bool m_SelectionGuard;

        // Alive while not destroyed, although it sits on no GameObject.
        internal override bool IsAlive
        {
            get { return !m_Destroyed; }
        }

        public static EventSystem current
        {
            get
            {
                if ((object)s_Current == null || s_Current.m_Destroyed)
                    s_Current = new EventSystem();
                return s_Current;
            }
            set { s_Current = value; }
        }

        // The current event system if one was made already (no new one), for the stand-in's own checks.
        internal static EventSystem existing
        {
            get { return s_Current; }
        }

        public GameObject currentSelectedGameObject
        {
            get { return m_CurrentSelected; }
        }

        // As Unity: the old selection gets OnDeselect, the new one OnSelect (InputField: deactivate / activate).
        public void SetSelectedGameObject(GameObject selected)
        {
            if (m_SelectionGuard)
                return;
            m_SelectionGuard = true;
            try
            {
                if (selected == m_CurrentSelected)
                    return;
                GameObject old = m_CurrentSelected;
                m_CurrentSelected = selected;
                BaseEventData data = new BaseEventData(this);
                if (old != null)
                {
                    UI.Selectable oldSelectable = old.GetComponent<UI.Selectable>();
                    if (oldSelectable != null && oldSelectable.IsActive())
                        oldSelectable.OnDeselect(data);
                }
                if (selected != null)
                {
                    UI.Selectable newSelectable = selected.GetComponent<UI.Selectable>();
                    if (newSelectable != null && newSelectable.IsActive())
                        newSelectable.OnSelect(data);
                }
            }
            finally
            {
                m_SelectionGuard = false;
            }
        }

        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            GameObject over = UnityStandIn.Player.PointerOver;
            if (over == null || !over.activeInHierarchy)
                return;
            for (Transform t = over.transform; t != null; t = t.parent)
                raycastResults.Add(new RaycastResult { gameObject = t.gameObject });
        }
    }
}
