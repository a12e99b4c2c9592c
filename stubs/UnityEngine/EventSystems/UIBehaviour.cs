// Stand-in for Unity's UnityEngine.EventSystems UIBehaviour (plain, nothing drawn): the MonoBehaviour base of the UI
// components; IsActive() is "active and enabled"; OnEnable/OnDisable are the engine's messages (found by name), which
// Toggle and InputField override as in Unity.
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void OnEnable()
        {
        }

        protected virtual void OnDisable()
        {
        }

        public virtual bool IsActive()
        {
            return isActiveAndEnabled;
        }
    }
}
