using UnityEngine;

namespace garnoNor.UI
{
    /// <summary>
    /// Tweens the transform's local rotation between two sets of Euler angles: the angles are blended
    /// (so a tween can turn more than once round), or with quaternionLerp the rotations are slerped.
    /// </summary>
    public class TweenRotation : Tweener
    {
        public Vector3 from;
        public Vector3 to;
        public bool quaternionLerp = false;

        public Quaternion value
        {
            get { return cachedTransform.localRotation; }
            set { cachedTransform.localRotation = value; }
        }

        protected override void OnUpdate(float factor)
        {
            value = quaternionLerp ? Quaternion.Slerp(Quaternion.Euler(from), Quaternion.Euler(to), factor)
                : Quaternion.Euler(Lerp(from, to, factor));
        }

        /// <summary>
        /// Plays the TweenRotation on go (added if missing) from its current rotation to rot.
        /// </summary>
        public static TweenRotation Begin(GameObject go, float duration, Quaternion rot)
        {
            TweenRotation comp = Prepare<TweenRotation>(go, duration);
            comp.from = comp.value.eulerAngles;
            comp.to = rot.eulerAngles;
            comp.Play(true);
            return comp;
        }

        public void SetStartToCurrentValue()
        {
            from = value.eulerAngles;
        }

        public void SetEndToCurrentValue()
        {
            to = value.eulerAngles;
        }

        public void SetCurrentValueToStart()
        {
            value = Quaternion.Euler(from);
        }

        public void SetCurrentValueToEnd()
        {
            value = Quaternion.Euler(to);
        }
    }
}
