// Stand-in for Unity's UnityEngine.UI.CanvasScaler.

namespace UnityEngine.UI
{
    public class CanvasScaler : UnityEngine.EventSystems.UIBehaviour
    {
        public CanvasScaler.ScaleMode uiScaleMode { get; set; }
        /// <summary>
        /// Only stored, and nothing applies it to a canvas, unlike Unity.
        /// </summary>
        public float scaleFactor { get; set; } = 1f;
        public enum ScaleMode
        {
            ConstantPixelSize,
        }
    }
}
