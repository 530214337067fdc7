// Stand-in for Unity's UnityEngine.UI.Image.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine.UI
{
    public class Image : UnityEngine.UI.MaskableGraphic
    {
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
