// Stand-in for Unity's UnityEngine.RenderTexture.

namespace UnityEngine
{
    public class RenderTexture : UnityEngine.Texture
    {
        public RenderTexture() { }
        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
            this.depth = depth;
        }

        // Bits of the depth buffer.
        public int depth { get; set; }

        // Frees the GPU copy in Unity; the stand-in holds none.
        public void Release()
        {
        }
    }
}
