// Stand-in for Unity's UnityEngine.CanvasRenderer: the colour (and alpha) the canvas multiplies its
// Graphic's vertices by, which Graphic's cross-fades animate; nothing is drawn.

namespace UnityEngine
{
    public sealed class CanvasRenderer : UnityEngine.Component
    {
        Color m_Color = Color.white;

        public Color GetColor() { return m_Color; }
        public void SetColor(Color color) { m_Color = color; }
        public float GetAlpha() { return m_Color.a; }

        public void SetAlpha(float alpha)
        {
            m_Color = new Color(m_Color.r, m_Color.g, m_Color.b, alpha);
        }
    }
}
