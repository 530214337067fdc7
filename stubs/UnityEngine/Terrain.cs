// Stand-in for Unity's UnityEngine.Terrain: its lightmap index and scale-offset; nothing is drawn.

namespace UnityEngine
{
    public sealed class Terrain : UnityEngine.Behaviour
    {
        // Until a lightmap is assigned: index -1 (none) and scale-offset (1, 1, 0, 0), as in Unity.
        public Vector4 lightmapScaleOffset { get; set; } = new Vector4(1f, 1f, 0f, 0f);
        public int lightmapIndex { get; set; } = -1;
    }
}
