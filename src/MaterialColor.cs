/*
 * Applies the color at the given index to the _Color of each listed renderer, ignoring indexes
 * past the array's end.
 */
using UnityEngine;

public class MaterialColor : MonoBehaviour
{
    public Color[] colors;
    public Renderer[] renders;
    public void SetColorIndex(int colorIndex)
    {
        if (colorIndex >= colors.Length) return;

        for (int i = 0; i < renders.Length; i++)
        {
            // Renderer.material gives each renderer its own material instance.
            renders[i].material.SetColor("_Color", colors[colorIndex]);
        }
    }
}
