// Stand-in for Unity's UnityEngine.EventSystems PointerEventData (plain, nothing drawn): what a pointer event carries.
// The host fills position and pointerEnter (the object under the pointer) before it calls a handler. There are no
// cameras in the stand-in's screen-space canvases, so pressEventCamera is null, as for a Screen Space - Overlay canvas.
namespace UnityEngine.EventSystems
{
    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }

        public GameObject pointerEnter { get; set; }

        public Vector2 position { get; set; }

        public Camera pressEventCamera
        {
            get { return null; }
        }
    }
}
