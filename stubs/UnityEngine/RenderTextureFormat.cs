// Stand-in for Unity's UnityEngine.RenderTextureFormat.

namespace UnityEngine
{
    public enum RenderTextureFormat
    {
        Depth,
    }
}
