// Stand-in for the Unity engine: BaseEventData and PointerEventData, the data handed to event handlers.
namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        private readonly EventSystem m_EventSystem;

        public BaseEventData(EventSystem eventSystem)
        {
            m_EventSystem = eventSystem;
        }
    }

    /// <summary>
    /// One pointer (the host's finger). position is in screen pixels, delta the move since the
    /// previous event, scrollDelta the wheel amount of a scroll. The press/drag bookkeeping is
    /// the event system's own (see UIInput).
    /// </summary>
    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }

        public Vector2 position { get; set; }

        public Vector2 delta { get; set; }

        public Vector2 scrollDelta { get; set; }

        // Screen-space-overlay canvases press without a camera.
        public Camera pressEventCamera { get; internal set; }

        internal Vector2 pressPosition;
        internal GameObject pointerPress;
        internal GameObject pointerDrag;
        internal bool eligibleForClick;
        internal bool dragging;
    }
}
