using UnityEngine;

/// <summary>
/// The ground area of rain splashes: the one mesh of splashes its RainSplash children all show,
/// generated on the first request and shared from then on.
/// </summary>
public class RainSplashManager : MonoBehaviour
{
    /// <summary>
    /// The splashes are spread over a square of this side around the child, on its ground plane.
    /// </summary>
    public float areaSize = 20f;
    public int numberOfParticles = 100;
    public float splashSize = 0.3f;

    private Mesh preGennedMesh;

    public Mesh GetPreGennedMesh()
    {
        if (preGennedMesh == null)
        {
            preGennedMesh = CreateMesh();
        }
        return preGennedMesh;
    }

    /// <summary>
    /// Each splash is a flat quad (two triangles facing up), splashSize across, at a random point of
    /// the area.
    /// </summary>
    private Mesh CreateMesh()
    {
        Vector3[] vertices = new Vector3[numberOfParticles * 4];
        Vector2[] uv = new Vector2[numberOfParticles * 4];
        int[] triangles = new int[numberOfParticles * 6];
        float half = areaSize * 0.5f;
        float size = splashSize * 0.5f;
        for (int i = 0; i < numberOfParticles; ++i)
        {
            Vector3 centre = new Vector3(Random.Range(-half, half), 0f, Random.Range(-half, half));
            int v = i * 4;
            vertices[v] = centre + new Vector3(-size, 0f, -size);
            vertices[v + 1] = centre + new Vector3(size, 0f, -size);
            vertices[v + 2] = centre + new Vector3(-size, 0f, size);
            vertices[v + 3] = centre + new Vector3(size, 0f, size);
            uv[v] = new Vector2(0f, 0f);
            uv[v + 1] = new Vector2(1f, 0f);
            uv[v + 2] = new Vector2(0f, 1f);
            uv[v + 3] = new Vector2(1f, 1f);
            int t = i * 6;
            triangles[t] = v;
            triangles[t + 1] = v + 2;
            triangles[t + 2] = v + 1;
            triangles[t + 3] = v + 2;
            triangles[t + 4] = v + 3;
            triangles[t + 5] = v + 1;
        }

        Mesh mesh = new Mesh();
        mesh.name = "RainSplashes";
        mesh.vertices = vertices;
        mesh.uv = uv;
        mesh.triangles = triangles;
        return mesh;
    }
}
