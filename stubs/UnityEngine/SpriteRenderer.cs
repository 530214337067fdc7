// Stand-in for Unity's UnityEngine.SpriteRenderer.

namespace UnityEngine
{
    public sealed class SpriteRenderer : UnityEngine.Renderer
    {
        public Sprite sprite { get; set; }
    }
}
