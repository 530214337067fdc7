// Stand-in for Unity's UnityEngine.Texture2D: a size and its pixels, bottom row first.
namespace UnityEngine
{
    public sealed class Texture2D : Texture
    {
        Color[] pixels;

        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public Color[] GetPixels()
        {
            return (Color[])pixels.Clone();
        }

        public void SetPixels(Color[] colors)
        {
            pixels = (Color[])colors.Clone();
        }

        // Uploads the pixels to the GPU in Unity; nothing is drawn here.
        public void Apply()
        {
        }
    }
}
