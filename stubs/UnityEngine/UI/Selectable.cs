// Stand-in for Unity's UnityEngine.UI Selectable (plain, nothing drawn): the base of Button, Toggle, InputField and
// Slider: interactable, and selection through EventSystem.current (Select, OnSelect, OnDeselect).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        [SerializeField]
        private bool m_Interactable = true;

        public bool interactable
        {
            get { return m_Interactable; }
            set
            {
                if (m_Interactable == value)
                    return;
                m_Interactable = value;
                // As Unity: a selectable that stops being interactable loses the selection.
                EventSystem es = EventSystem.existing;
                if (!m_Interactable && (object)es != null && gameObject != null && es.currentSelectedGameObject == gameObject)
                    es.SetSelectedGameObject(null);
            }
        }

        public virtual bool IsInteractable()
        {
            return m_Interactable;
        }

        public virtual void Select()
        {
            EventSystem.current.SetSelectedGameObject(gameObject);
        }

        public virtual void OnSelect(BaseEventData eventData)
        {
        }

        public virtual void OnDeselect(BaseEventData eventData)
        {
        }
    }
}
