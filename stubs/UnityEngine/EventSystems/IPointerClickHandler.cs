// Stand-in for Unity's UnityEngine.EventSystems.IPointerClickHandler.

namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler : UnityEngine.EventSystems.IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}
