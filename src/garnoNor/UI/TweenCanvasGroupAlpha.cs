using UnityEngine;

namespace garnoNor.UI
{
    /// <summary>
    /// A TweenAlpha on the object's CanvasGroup, which fades everything under it.
    /// </summary>
    [RequireComponent(typeof(CanvasGroup))]
    public class TweenCanvasGroupAlpha : TweenAlpha
    {
        CanvasGroup mGroup;

        public override float value
        {
            get { return CachedGroup().alpha; }
            set { CachedGroup().alpha = value; }
        }

        CanvasGroup CachedGroup()
        {
            if (mGroup == null)
            {
                mGroup = GetComponent<CanvasGroup>();
            }
            return mGroup;
        }

        /// <summary>
        /// Plays the TweenCanvasGroupAlpha on go (added, with a CanvasGroup, if missing) from the
        /// group's current alpha to alpha.
        /// </summary>
        public static new TweenAlpha Begin(GameObject go, float duration, float alpha)
        {
            return PlayFromCurrent(Prepare<TweenCanvasGroupAlpha>(go, duration), alpha);
        }
    }
}
