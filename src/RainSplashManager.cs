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
        }

        return RainManager.QuadMesh("RainSplashes", vertices);
    }
}
