/*
 * Blends the local scale component by component from from to to. Both default to one, so a fresh
 * TweenScale holds the scale at (1, 1, 1) until they are set.
 */
using UnityEngine;

namespace garnoNor.UI
{
    /// <summary>
    /// Tweens the transform's local scale.
    /// </summary>
    public class TweenScale : Tweener
    {
        public Vector3 from = Vector3.one;
        public Vector3 to = Vector3.one;

        protected override void OnUpdate(float factor)
        {
            cachedTransform.localScale = Lerp(from, to, factor);
        }
    }
}
