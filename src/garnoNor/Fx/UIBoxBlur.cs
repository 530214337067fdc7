using UnityEngine;
using UnityEngine.UI;

namespace garnoNor.Fx
{
    /// <summary>
    /// Box blur for a UI image: RenderImage replaces the texture its RawImage shows with a blurred
    /// copy, each pixel the mean of the square of side 2 * radius + 1 around it, clamped at the
    /// edges.
    /// </summary>
    [RequireComponent(typeof(RawImage))]
    public class UIBoxBlur : MonoBehaviour
    {
        public int radius = 2;

        public void RenderImage()
        {
            RawImage image = GetComponent<RawImage>();
            Texture2D source = image.texture as Texture2D;
            if (source == null)
            {
                return;
            }

            int width = source.width;
            int height = source.height;
            Color[] pixels = source.GetPixels();
            Color[] blurred = new Color[pixels.Length];
            for (int y = 0; y < height; ++y)
            {
                for (int x = 0; x < width; ++x)
                {
                    Color sum = new Color(0f, 0f, 0f, 0f);
                    for (int dy = -radius; dy <= radius; ++dy)
                    {
                        int sy = Mathf.Clamp(y + dy, 0, height - 1);
                        for (int dx = -radius; dx <= radius; ++dx)
                        {
                            sum += pixels[sy * width + Mathf.Clamp(x + dx, 0, width - 1)];
                        }
                    }
                    int side = 2 * radius + 1;
                    blurred[y * width + x] = sum / (side * side);
                }
            }

            Texture2D result = new Texture2D(width, height, TextureFormat.ARGB32, false);
            result.SetPixels(blurred);
            result.Apply();
            image.texture = result;
        }
    }
}
