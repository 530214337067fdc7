// Stand-in for Unity's UnityEngine.EventSystems.IPointerDownHandler.

namespace UnityEngine.EventSystems
{
    public interface IPointerDownHandler : UnityEngine.EventSystems.IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }
}
