/*
 * Applies grass textures to this object's material and writes a mask position into the mesh's
 * second UV channel. SetGrassAndMask2Shader sets the main texture and tiling from grassArray, then
 * writes one (grassU, grassV) pair to every vertex's uv2. SetGrassAndMask instead assigns a grass
 * texture and an _AlphaTex mask from maskArray.
 */
using UnityEngine;

public class GrassTexture : MonoBehaviour
{
    public Texture2D[] grassArray;
    public Texture2D[] maskArray;

    private void SetGrassTexture(int grassId, float tiling1, float tiling2)
    {
        // Out-of-range ids are logged and ignored rather than indexing past the array.
        if (grassId < 0 || grassId >= grassArray.Length)
        {
            Debug.LogError("INVALID GRASS ID " + grassId);
            return;
        }

        Renderer r = GetComponent<Renderer>();
        if (r == null)
        {
            return;
        }
        // Renderer.material gives this renderer its own material instance, so the texture change
        // does not spread to other objects sharing the material.
        Material mat = r.material;
        if (mat == null)
        {
            return;
        }
        mat.SetTexture("_MainTex", grassArray[grassId]);
        mat.SetTextureScale("_MainTex", new Vector2(tiling1, tiling2));
    }

    private void SetGrassMask(float grassU, float grassV)
    {
        Mesh m = gameObject.GetComponent<MeshFilter>().mesh;
        if (m == null)
        {
            Debug.LogError("CANNOT FIND MESH FILTER");
            return;
        }

        Vector3[] vertices = m.vertices;
        // Every vertex gets the same uv2, so the whole mesh samples one spot of the mask.
        Vector2[] uv = new Vector2[vertices.Length];
        for (int i = 0; i < vertices.Length; ++i)
        {
            uv[i].x = grassU;
            uv[i].y = grassV;
        }
        m.uv2 = uv;
    }

    public void SetGrassAndMask(int grassId, int maskId, float tiling1, float tiling2)
    {
        if (grassId < 0 || grassId >= grassArray.Length)
        {
            Debug.LogError("INVALID GRASS ID " + grassId);
            return;
        }

        if (maskId < 0 || maskId >= maskArray.Length)
        {
            Debug.LogError("INVALID MASK ID " + maskId);
            return;
        }
        Renderer r = GetComponent<Renderer>();
        if (!r)
        {
            return;
        }
        Material mat = r.material;
        if (!mat)
        {
            return;
        }
        mat.SetTexture("_MainTex", grassArray[grassId]);
        mat.SetTexture("_AlphaTex", maskArray[maskId]);
        mat.SetTextureScale("_MainTex", new Vector2(tiling1, tiling2));
    }

    public void SetGrassAndMask2Shader(int textureId, float grassU, float grassV, float tiling1, float tiling2)
    {
        SetGrassTexture(textureId, tiling1, tiling2);
        SetGrassMask(grassU, grassV);
    }
}
