// Stand-in for Unity's UnityEngine.MeshFilter: the mesh a MeshRenderer would draw.

namespace UnityEngine
{
    public sealed class MeshFilter : UnityEngine.Component
    {
        // Reading gives this filter its own copy of the shared mesh (a new empty mesh if there is none),
        // made on the first read and used as its shared mesh from then on, as Unity does.
        public Mesh mesh
        {
            get
            {
                if (sharedMesh == null || !ReferenceEquals(sharedMesh.m_InstanceOwner, this))
                {
                    Mesh copy = sharedMesh == null ? new Mesh() : new Mesh(sharedMesh);
                    copy.m_InstanceOwner = this;
                    sharedMesh = copy;
                }
                return sharedMesh;
            }
            set { sharedMesh = value; }
        }

        public Mesh sharedMesh { get; set; }
    }
}
