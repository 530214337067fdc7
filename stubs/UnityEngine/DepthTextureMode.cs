// Stand-in for Unity's UnityEngine.DepthTextureMode.

namespace UnityEngine
{
    public enum DepthTextureMode
    {
        Depth,
    }
}
