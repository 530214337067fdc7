// Stand-in for Unity's UnityEngine.UI.BaseRaycaster.

namespace UnityEngine.UI
{
    public abstract class BaseRaycaster : UnityEngine.EventSystems.UIBehaviour
    {
    }
}
