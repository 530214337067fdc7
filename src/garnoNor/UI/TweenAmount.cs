/*
 * Sets the Image's fill amount each frame to the shared Lerp of from and to at the eased factor,
 * so the defaults fill from empty to full.
 */
using UnityEngine;
using UnityEngine.UI;

namespace garnoNor.UI
{
    /// <summary>
    /// Tweens the fill amount of the object's Image.
    /// </summary>
    [RequireComponent(typeof(Image))]
    public class TweenAmount : Tweener
    {
        public float from = 0f;
        public float to = 1f;

        Image mImage;

        protected override void OnUpdate(float factor)
        {
            // The Image is looked up on the first update and cached after that.
            if (mImage == null)
            {
                mImage = GetComponent<Image>();
            }
            mImage.fillAmount = Lerp(from, to, factor);
        }
    }
}
