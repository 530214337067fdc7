// Stand-in for Unity's UnityEngine.Graphics. Nothing is drawn, but the materials blitted to the screen
// in the last frame are kept for the player's screen dump.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Graphics
    {
        static readonly List<Material> s_ScreenBlits = new List<Material>();

        // Copies source into dest (null: the screen) through the material's shader in Unity.
        public static void Blit(Texture source, RenderTexture dest, Material mat)
        {
            if (dest == null)
            {
                s_ScreenBlits.Add(mat);
            }
        }

        // Copies source into dest as it is in Unity.
        public static void Blit(Texture source, RenderTexture dest)
        {
        }

        // Stand-in only: the materials blitted to the screen in the last frame, in order.
        public static Material[] screenBlits
        {
            get { return s_ScreenBlits.ToArray(); }
        }

        // Camera.RenderFrame calls this before the cameras render: what was drawn before is gone.
        internal static void BeginFrame()
        {
            s_ScreenBlits.Clear();
        }
    }
}
