// Stand-in for Unity's UnityEngine.Renderer: what a renderer keeps (materials, sorting order, lightmap
// index and scale-offset); nothing is drawn.

namespace UnityEngine
{
    public class Renderer : UnityEngine.Component
    {
        // Reading gives this renderer its own copy of the shared material, made on the first read and
        // used as its shared material from then on, as Unity does.
        public Material material
        {
            get
            {
                if (sharedMaterial != null && !ReferenceEquals(sharedMaterial.m_InstanceOwner, this))
                {
                    Material copy = new Material(sharedMaterial);
                    copy.name = sharedMaterial.name + " (Instance)";
                    copy.m_InstanceOwner = this;
                    sharedMaterial = copy;
                }
                return sharedMaterial;
            }
            set { sharedMaterial = value; }
        }

        public Material sharedMaterial { get; set; }
        // Until a lightmap is assigned: index -1 (none) and scale-offset (1, 1, 0, 0), as in Unity.
        public Vector4 lightmapScaleOffset { get; set; } = new Vector4(1f, 1f, 0f, 0f);
        public bool enabled { get; set; } = true;
        public int lightmapIndex { get; set; } = -1;
        public int sortingOrder { get; set; }
    }
}
