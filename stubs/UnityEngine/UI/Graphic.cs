// Stand-in for Unity's UnityEngine.UI.Graphic.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UnityEngine.EventSystems.UIBehaviour, UnityEngine.UI.ICanvasElement
    {
        protected static Texture2D s_WhiteTexture;
        public Canvas canvas { get; set; }
        public RectTransform rectTransform { get { return transform as RectTransform; } }
        protected Color m_Color = Color.white;

        public virtual Color color
        {
            get { return m_Color; }
            set
            {
                if (m_Color != value)
                {
                    m_Color = value;
                    SetVerticesDirty();
                }
            }
        }

        public virtual Material material { get; set; }
        public virtual Texture mainTexture { get; set; }
        protected virtual void OnPopulateMesh(VertexHelper vh) { throw new System.NotImplementedException(); }
        public virtual void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { throw new System.NotImplementedException(); }
        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha, bool useRGB) { throw new System.NotImplementedException(); }
        public virtual void SetAllDirty() { throw new System.NotImplementedException(); }
        // Unity marks the mesh for the canvas to rebuild before rendering; the stand-in renders nothing.
        public virtual void SetVerticesDirty() { }
    }
}
