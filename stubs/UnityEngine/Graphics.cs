// Stand-in for Unity's UnityEngine.Graphics. Nothing is drawn.

namespace UnityEngine
{
    public sealed class Graphics
    {
        // Copies source into dest through the material's shader in Unity; nothing is drawn here.
        public static void Blit(Texture source, RenderTexture dest, Material mat)
        {
        }
    }
}
