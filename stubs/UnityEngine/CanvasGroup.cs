// Stand-in for Unity's UnityEngine.CanvasGroup.

namespace UnityEngine
{
    public sealed class CanvasGroup : UnityEngine.Behaviour
    {
        public float alpha { get; set; } = 1f;
    }
}
