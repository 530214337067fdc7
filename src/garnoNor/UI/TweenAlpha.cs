using UnityEngine;
using UnityEngine.UI;

namespace garnoNor.UI
{
    /// <summary>
    /// Tweens the alpha of the object's Graphic (an Image, a Text ...); its other colour channels
    /// stay.
    /// </summary>
    public class TweenAlpha : Tweener
    {
        public float from = 1f;
        public float to = 1f;

        Graphic mGraphic;

        /// <summary>
        /// The alpha; 0 and ignored when the object has no Graphic.
        /// </summary>
        public virtual float value
        {
            get
            {
                Graphic graphic = CachedGraphic();
                return graphic == null ? 0f : graphic.color.a;
            }
            set
            {
                Graphic graphic = CachedGraphic();
                if (graphic != null)
                {
                    Color color = graphic.color;
                    color.a = value;
                    graphic.color = color;
                }
            }
        }

        Graphic CachedGraphic()
        {
            if (mGraphic == null)
            {
                mGraphic = GetComponent<Graphic>();
            }
            return mGraphic;
        }

        protected override void OnUpdate(float factor)
        {
            value = Lerp(from, to, factor);
        }

        /// <summary>
        /// Plays the TweenAlpha on go (added if missing) from the current alpha to alpha.
        /// </summary>
        public static TweenAlpha Begin(GameObject go, float duration, float alpha)
        {
            return PlayFromCurrent(Prepare<TweenAlpha>(go, duration), alpha);
        }

        protected static TweenAlpha PlayFromCurrent(TweenAlpha comp, float alpha)
        {
            comp.from = comp.value;
            comp.to = alpha;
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
