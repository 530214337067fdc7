using UnityEngine;

namespace garnoNor.UI
{
    /// <summary>
    /// Tweens the x of the RectTransform's anchored position.
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public class TweenAnchoredPosX : Tweener
    {
        public float from;
        public float to;

        protected override void OnUpdate(float factor)
        {
            RectTransform rect = (RectTransform)cachedTransform;
            rect.anchoredPosition = new Vector2(Lerp(from, to, factor), rect.anchoredPosition.y);
        }
    }
}
