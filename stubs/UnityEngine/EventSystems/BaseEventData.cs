// Stand-in for Unity's UnityEngine.EventSystems BaseEventData (plain, nothing drawn): the base of event data
// (selection messages get one), made for an EventSystem as in Unity.
namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem)
        {
        }
    }
}
