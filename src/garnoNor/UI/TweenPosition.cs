/*
 * Moves the object between from and to, in local space or, with worldSpace, in world space. value
 * reads and writes whichever space the flag picks, and OnUpdate blends the endpoints through it
 * each frame. Begin captures the current position as from before playing toward the target.
 */
using UnityEngine;

namespace garnoNor.UI
{
    /// <summary>
    /// Tweens the transform's local position, or its world position with worldSpace.
    /// </summary>
    public class TweenPosition : Tweener
    {
        public Vector3 from;
        public Vector3 to;
        public bool worldSpace = false;

        /// <summary>
        /// Local position is relative to the parent, so the same from and to trace different world
        /// paths under different parents.
        /// </summary>
        public Vector3 value
        {
            get { return worldSpace ? cachedTransform.position : cachedTransform.localPosition; }
            set
            {
                if (worldSpace)
                {
                    cachedTransform.position = value;
                }
                else
                {
                    cachedTransform.localPosition = value;
                }
            }
        }

        protected override void OnUpdate(float factor)
        {
            value = Lerp(from, to, factor);
        }

        /// <summary>
        /// Plays the TweenPosition on go (added if missing) from its current local position to pos.
        /// </summary>
        public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
        {
            // Without the flag, Begin works in local space.
            return Begin(go, duration, pos, false);
        }

        public static TweenPosition Begin(GameObject go, float duration, Vector3 pos, bool worldSpace)
        {
            TweenPosition comp = Prepare<TweenPosition>(go, duration);
            // The flag is set before value is read, so from is taken in the same space the tween
            // will write. Under an unrotated, unscaled parent at (4, 0, 0), a world position of
            // (10, 0, 0) gives from (10, 0, 0), not (6, 0, 0).
            comp.worldSpace = worldSpace;
            comp.from = comp.value;
            comp.to = pos;
            // Prepare has cleared the playing state, so this starts a fresh forward run from
            // factor 0 that waits the delay first.
            comp.Play(true);
            return comp;
        }

        public void SetStartToCurrentValue()
        {
            from = value;
        }

        public void SetEndToCurrentValue()
        {
            to = value;
        }

        public void SetCurrentValueToStart()
        {
            value = from;
        }

        public void SetCurrentValueToEnd()
        {
            value = to;
        }
    }
}
