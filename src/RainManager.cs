using UnityEngine;

/// <summary>
/// The rain area its Rain children fall through: the settings they copy at Start and the one mesh
/// of drops they all show, generated on the first request and shared from then on.
/// </summary>
public class RainManager : MonoBehaviour
{
    /// <summary>
    /// A Rain child whose mesh has dropped more than areaHeight below this height is lifted by
    /// twice areaHeight.
    /// </summary>
    public float minYPosition = 0f;
    public float areaHeight = 30f;
    public float fallingSpeed = 20f;

    /// <summary>
    /// The drops are spread over a square of this side around the child, from 0 up to areaHeight.
    /// </summary>
    public float areaSize = 20f;
    public int numberOfParticles = 400;
    public float dropWidth = 0.03f;
    public float dropLength = 0.8f;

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
    /// Each drop is an upright quad (two triangles) dropWidth wide and dropLength long, at a random
    /// point of the area.
    /// </summary>
    private Mesh CreateMesh()
    {
        Vector3[] vertices = new Vector3[numberOfParticles * 4];
        float half = areaSize * 0.5f;
        for (int i = 0; i < numberOfParticles; ++i)
        {
            Vector3 bottom = new Vector3(Random.Range(-half, half), Random.Range(0f, areaHeight),
                Random.Range(-half, half));
            int v = i * 4;
            vertices[v] = bottom + new Vector3(-dropWidth * 0.5f, 0f, 0f);
            vertices[v + 1] = bottom + new Vector3(dropWidth * 0.5f, 0f, 0f);
            vertices[v + 2] = bottom + new Vector3(-dropWidth * 0.5f, dropLength, 0f);
            vertices[v + 3] = bottom + new Vector3(dropWidth * 0.5f, dropLength, 0f);
        }

        return QuadMesh("RainDrops", vertices);
    }

    /// <summary>
    /// A mesh of the quads whose corners come four at a time in vertices (bottom left, bottom
    /// right, top left, top right), each with the whole texture and two triangles.
    /// </summary>
    internal static Mesh QuadMesh(string name, Vector3[] vertices)
    {
        Vector2[] uv = new Vector2[vertices.Length];
        int[] triangles = new int[vertices.Length / 4 * 6];
        for (int v = 0; v < vertices.Length; v += 4)
        {
            uv[v] = new Vector2(0f, 0f);
            uv[v + 1] = new Vector2(1f, 0f);
            uv[v + 2] = new Vector2(0f, 1f);
            uv[v + 3] = new Vector2(1f, 1f);
            int t = v / 4 * 6;
            triangles[t] = v;
            triangles[t + 1] = v + 2;
            triangles[t + 2] = v + 1;
            triangles[t + 3] = v + 2;
            triangles[t + 4] = v + 3;
            triangles[t + 5] = v + 1;
        }

        Mesh mesh = new Mesh();
        mesh.name = name;
        mesh.vertices = vertices;
        mesh.uv = uv;
        mesh.triangles = triangles;
        return mesh;
    }
}
