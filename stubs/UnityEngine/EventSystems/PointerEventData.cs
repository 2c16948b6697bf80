// Stand-in for the Unity engine: PointerEventData, a mouse or touch event (filled in by the host or a test).
namespace UnityEngine.EventSystems
{
    public class PointerEventData : BaseEventData
    {
        public enum InputButton
        {
            Left = 0,
            Right = 1,
            Middle = 2
        }

        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }

        public Vector2 delta { get; set; }
        public InputButton button { get; set; }
    }
}
