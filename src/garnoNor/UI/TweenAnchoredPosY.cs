/*
 * Drives one y coordinate. Each update blends from and to and writes the result through value,
 * which picks the anchored or the world position and leaves the other coordinates as they are. The
 * Set helpers copy between value and the endpoints.
 */
using UnityEngine;

namespace garnoNor.UI
{
    /// <summary>
    /// Tweens the y of the RectTransform's anchored position, or of its world position with
    /// worldSpace.
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public class TweenAnchoredPosY : Tweener
    {
        public float from;
        public float to;
        public bool worldSpace = false;

        public float value
        {
            get
            {
                // from and to are not converted when worldSpace changes, so they are read in
                // whichever space the flag selects at that moment.
                return worldSpace ? cachedTransform.position.y : ((RectTransform)cachedTransform).anchoredPosition.y;
            }
            set
            {
                if (worldSpace)
                {
                    Vector3 pos = cachedTransform.position;
                    // Only y changes, and x and z come from the current world position: (3, 5, 7)
                    // with value 9 becomes (3, 9, 7).
                    cachedTransform.position = new Vector3(pos.x, value, pos.z);
                }
                else
                {
                    RectTransform rect = (RectTransform)cachedTransform;
                    // Anchored x is kept, so a RectTransform at (40, 10) given value 25 ends at
                    // (40, 25).
                    rect.anchoredPosition = new Vector2(rect.anchoredPosition.x, value);
                }
            }
        }

        protected override void OnUpdate(float factor)
        {
            value = Lerp(from, to, factor);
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
