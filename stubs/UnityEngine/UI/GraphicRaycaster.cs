// Stand-in for Unity's UnityEngine.UI.GraphicRaycaster.

namespace UnityEngine.UI
{
    public class GraphicRaycaster : UnityEngine.UI.BaseRaycaster
    {
    }
}
