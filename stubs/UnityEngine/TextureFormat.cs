// Stand-in for Unity's UnityEngine.TextureFormat.

namespace UnityEngine
{
    public enum TextureFormat
    {
        ARGB32,
        ETC2_RGBA8,
    }
}
