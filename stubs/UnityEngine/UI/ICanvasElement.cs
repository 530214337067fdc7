// Stand-in for Unity's UnityEngine.UI.ICanvasElement.

namespace UnityEngine.UI
{
    public interface ICanvasElement
    {
    }
}
