// Stand-in for Unity's UnityEngine.UI.Image.

namespace UnityEngine.UI
{
    public class Image : UnityEngine.UI.MaskableGraphic
    {
        /// <summary>
        /// Unlike Unity, setting it marks nothing dirty.
        /// </summary>
        public Sprite sprite { get; set; }
        float m_FillAmount = 1f;

        public float fillAmount
        {
            get { return m_FillAmount; }
            set
            {
                float amount = Mathf.Clamp01(value);
                if (m_FillAmount != amount)
                {
                    m_FillAmount = amount;
                    SetVerticesDirty();
                }
            }
        }

        public int fillOrigin { get; set; }
    }
}
