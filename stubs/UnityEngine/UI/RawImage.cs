// Stand-in for Unity's UnityEngine.UI.RawImage.

namespace UnityEngine.UI
{
    public class RawImage : UnityEngine.UI.MaskableGraphic
    {
        public Rect uvRect { get; set; } = new Rect(0f, 0f, 1f, 1f);
        /// <summary>
        /// Unlike Unity's, these setters mark nothing dirty.
        /// </summary>
        public Texture texture { get; set; }
    }
}
