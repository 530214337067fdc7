// Stand-in for Unity's UnityEngine.UIVertex.

namespace UnityEngine
{
    public struct UIVertex
    {
        public Color32 color;
        public Vector2 uv0;
        public Vector3 position;
        public static UIVertex simpleVert;
    }
}
