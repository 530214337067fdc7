// Stand-in for Unity's UnityEngine.Cubemap.

namespace UnityEngine
{
    public sealed class Cubemap : UnityEngine.Texture
    {
        // Uploads the faces to the GPU in Unity; nothing is drawn here.
        public void Apply()
        {
        }
    }
}
