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
    [RequireComponent(typeof(CanvasRenderer))]
    public abstract class Graphic : UnityEngine.EventSystems.UIBehaviour, UnityEngine.UI.ICanvasElement
    {
        protected static Texture2D s_WhiteTexture;
        /// <summary>
        /// Settable and null until assigned here, while Unity's is read-only and finds the nearest
        /// Canvas among the parents.
        /// </summary>
        public Canvas canvas { get; set; }
        public RectTransform rectTransform { get { return transform as RectTransform; } }
        protected Color m_Color = Color.white;
        IEnumerator m_Fade;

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

        /// <summary>
        /// Null until set here, while Unity gives the default UI material when none is set.
        /// </summary>
        public virtual Material material { get; set; }
        /// <summary>
        /// Null until set here, while Unity's is read-only and gives a white texture.
        /// </summary>
        public virtual Texture mainTexture { get; set; }
        public CanvasRenderer canvasRenderer { get { return GetComponent<CanvasRenderer>(); } }
        /// <summary>
        /// Throws here, while Unity's base fills a rectangle of the rect's size in color.
        /// </summary>
        protected virtual void OnPopulateMesh(VertexHelper vh) { throw new System.NotImplementedException(); }

        public virtual void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            CrossFadeColor(new Color(1f, 1f, 1f, alpha), duration, ignoreTimeScale, true, false);
        }

        // Fades the CanvasRenderer's colour (not color) toward the target, over duration seconds of
        // frame time (unscaled when ignoreTimeScale), only the channels asked for; at once when the
        // object is inactive. A new fade replaces the running one.
        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha, bool useRGB)
        {
            CanvasRenderer renderer = canvasRenderer;
            if (renderer == null || (!useRGB && !useAlpha))
            {
                return;
            }
            if (m_Fade != null)
            {
                StopCoroutine(m_Fade);
                m_Fade = null;
            }
            Color start = renderer.GetColor();
            if (start.Equals(targetColor))
            {
                return;
            }
            if (!gameObject.activeInHierarchy)
            {
                FadeStep(renderer, start, targetColor, 1f, useAlpha, useRGB);
                return;
            }
            m_Fade = Fade(renderer, start, targetColor, duration, ignoreTimeScale, useAlpha, useRGB);
            StartCoroutine(m_Fade);
        }

        IEnumerator Fade(CanvasRenderer renderer, Color start, Color target, float duration, bool ignoreTimeScale, bool useAlpha, bool useRGB)
        {
            float elapsed = 0f;
            while (elapsed < duration)
            {
                elapsed += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
                FadeStep(renderer, start, target, Mathf.Clamp01(elapsed / duration), useAlpha, useRGB);
                yield return null;
            }
            FadeStep(renderer, start, target, 1f, useAlpha, useRGB);
            m_Fade = null;
        }

        static void FadeStep(CanvasRenderer renderer, Color start, Color target, float t, bool useAlpha, bool useRGB)
        {
            renderer.SetColor(new Color(
                useRGB ? start.r + (target.r - start.r) * t : start.r,
                useRGB ? start.g + (target.g - start.g) * t : start.g,
                useRGB ? start.b + (target.b - start.b) * t : start.b,
                useAlpha ? start.a + (target.a - start.a) * t : start.a));
        }

        // Unity marks layout, mesh and material for the canvas to rebuild; the stand-in renders nothing.
        public virtual void SetAllDirty() { SetVerticesDirty(); }
        // Unity marks the mesh for the canvas to rebuild before rendering; the stand-in renders nothing.
        public virtual void SetVerticesDirty() { }
    }
}
