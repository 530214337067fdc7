// Stand-in for Unity's UnityEngine.Canvas.

namespace UnityEngine
{
    public sealed class Canvas : UnityEngine.Behaviour
    {
        public bool overrideSorting { get; set; }
        public float referencePixelsPerUnit { get; set; }
        public int sortingOrder { get; set; }
    }
}
