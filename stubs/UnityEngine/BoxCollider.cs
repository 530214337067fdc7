// Stand-in for Unity's UnityEngine.BoxCollider.

namespace UnityEngine
{
    public sealed class BoxCollider : UnityEngine.Collider
    {
        public Vector3 center { get; set; }
        // A new box is a unit cube, as in Unity.
        public Vector3 size { get; set; } = Vector3.one;
    }
}
