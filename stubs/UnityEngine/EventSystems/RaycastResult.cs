// Stand-in for Unity's UnityEngine.EventSystems RaycastResult (plain, nothing drawn): one object hit by
// EventSystem.RaycastAll.
namespace UnityEngine.EventSystems
{
    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
    }
}
