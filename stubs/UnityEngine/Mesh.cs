// Stand-in for Unity's UnityEngine.Mesh: vertices, triangles, uv sets and colours, each read and
// written as a copy of the array, as Unity does. Nothing is uploaded or drawn.

namespace UnityEngine
{
    public sealed class Mesh : UnityEngine.Object
    {
        Vector3[] m_Vertices = new Vector3[0];
        int[] m_Triangles = new int[0];
        Vector2[] m_Uv = new Vector2[0];
        Vector2[] m_Uv2 = new Vector2[0];
        Color[] m_Colors = new Color[0];

        // The MeshFilter this mesh was copied for, as MeshFilter.mesh does.
        internal MeshFilter m_InstanceOwner;

        public Mesh()
        {
        }

        internal Mesh(Mesh source)
        {
            m_Name = source.m_Name + " Instance";
            m_Vertices = source.m_Vertices;
            m_Triangles = source.m_Triangles;
            m_Uv = source.m_Uv;
            m_Uv2 = source.m_Uv2;
            m_Colors = source.m_Colors;
        }

        public Color[] colors { get { return Copy(m_Colors); } set { m_Colors = Copy(value); } }
        public Vector2[] uv { get { return Copy(m_Uv); } set { m_Uv = Copy(value); } }
        public Vector2[] uv2 { get { return Copy(m_Uv2); } set { m_Uv2 = Copy(value); } }
        public Vector3[] vertices { get { return Copy(m_Vertices); } set { m_Vertices = Copy(value); } }
        public int[] triangles { get { return Copy(m_Triangles); } set { m_Triangles = Copy(value); } }

        public int vertexCount
        {
            get { return m_Vertices.Length; }
        }

        static T[] Copy<T>(T[] array)
        {
            return array == null ? new T[0] : (T[])array.Clone();
        }
    }
}
