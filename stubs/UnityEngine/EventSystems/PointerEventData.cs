// Stand-in for Unity's UnityEngine.EventSystems.PointerEventData.

namespace UnityEngine.EventSystems
{
    public class PointerEventData : UnityEngine.EventSystems.BaseEventData
    {
        public Vector2 delta { get; set; }
        public Vector2 position { get; set; }
        public Vector2 pressPosition { get; set; }
    }
}
