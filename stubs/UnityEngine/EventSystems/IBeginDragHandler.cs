// Stand-in for Unity's UnityEngine.EventSystems.IBeginDragHandler.

namespace UnityEngine.EventSystems
{
    public interface IBeginDragHandler : UnityEngine.EventSystems.IEventSystemHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }
}
