// Stand-in for Unity's UnityEngine.Rendering.GraphicsDeviceType.

namespace UnityEngine.Rendering
{
    public enum GraphicsDeviceType
    {
    }
}
