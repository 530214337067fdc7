// Stand-in for Unity's RectTransform: a Transform with a rectangle placed by anchors in the parent's
// rectangle. As in Unity the stored values are anchoredPosition, sizeDelta, anchors and pivot; the local
// position's x,y is the anchor reference point in the parent's rect plus anchoredPosition.
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        Vector2 m_AnchoredPosition;
        Vector2 m_SizeDelta = new Vector2(100f, 100f);
        Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
        Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
        Vector2 m_Pivot = new Vector2(0.5f, 0.5f);

        internal RectTransform()
        {
        }

        public enum Axis
        {
            Horizontal,
            Vertical,
        }

        public Vector2 anchoredPosition
        {
            get { return m_AnchoredPosition; }
            set
            {
                m_AnchoredPosition = value;
                MarkChanged();
            }
        }

        public Vector3 anchoredPosition3D
        {
            get { return new Vector3(m_AnchoredPosition.x, m_AnchoredPosition.y, m_LocalPosition.z); }
            set
            {
                m_AnchoredPosition = new Vector2(value.x, value.y);
                m_LocalPosition.z = value.z;
                MarkChanged();
            }
        }

        public Vector2 sizeDelta
        {
            get { return m_SizeDelta; }
            set { m_SizeDelta = value; }
        }

        public Vector2 anchorMin
        {
            get { return m_AnchorMin; }
            set { m_AnchorMin = value; }
        }

        public Vector2 anchorMax
        {
            get { return m_AnchorMax; }
            set { m_AnchorMax = value; }
        }

        public Vector2 pivot
        {
            get { return m_Pivot; }
            set { m_Pivot = value; }
        }

        public Rect rect
        {
            get
            {
                Vector2 size = Size();
                return new Rect(-m_Pivot.x * size.x, -m_Pivot.y * size.y, size.x, size.y);
            }
        }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            Vector2 parentSize = ParentSize();
            if (axis == Axis.Horizontal)
            {
                m_SizeDelta = new Vector2(size - parentSize.x * (m_AnchorMax.x - m_AnchorMin.x), m_SizeDelta.y);
            }
            else
            {
                m_SizeDelta = new Vector2(m_SizeDelta.x, size - parentSize.y * (m_AnchorMax.y - m_AnchorMin.y));
            }
        }

        // Bottom-left, top-left, top-right, bottom-right corners of the rect, in world space.
        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            if (fourCornersArray == null || fourCornersArray.Length < 4)
            {
                Debug.LogError("GetWorldCorners: the array must hold at least 4 elements.");
                return;
            }
            Vector2 size = Size();
            float x0 = -m_Pivot.x * size.x;
            float y0 = -m_Pivot.y * size.y;
            fourCornersArray[0] = TransformPoint(new Vector3(x0, y0, 0f));
            fourCornersArray[1] = TransformPoint(new Vector3(x0, y0 + size.y, 0f));
            fourCornersArray[2] = TransformPoint(new Vector3(x0 + size.x, y0 + size.y, 0f));
            fourCornersArray[3] = TransformPoint(new Vector3(x0 + size.x, y0, 0f));
        }

        internal override Vector3 GetLocalPosition()
        {
            Vector2 reference = AnchorReference();
            return new Vector3(reference.x + m_AnchoredPosition.x, reference.y + m_AnchoredPosition.y, m_LocalPosition.z);
        }

        internal override void SetLocalPosition(Vector3 value)
        {
            Vector2 reference = AnchorReference();
            m_AnchoredPosition = new Vector2(value.x - reference.x, value.y - reference.y);
            m_LocalPosition = value;
        }

        internal override void CopyFrom(Transform other)
        {
            base.CopyFrom(other);
            if (other is RectTransform rect)
            {
                m_AnchoredPosition = rect.m_AnchoredPosition;
                m_SizeDelta = rect.m_SizeDelta;
                m_AnchorMin = rect.m_AnchorMin;
                m_AnchorMax = rect.m_AnchorMax;
                m_Pivot = rect.m_Pivot;
            }
        }

        Vector2 Size()
        {
            Vector2 parentSize = ParentSize();
            return new Vector2(parentSize.x * (m_AnchorMax.x - m_AnchorMin.x) + m_SizeDelta.x,
                parentSize.y * (m_AnchorMax.y - m_AnchorMin.y) + m_SizeDelta.y);
        }

        Vector2 ParentSize()
        {
            return m_Parent is RectTransform parentRect ? parentRect.Size() : new Vector2(0f, 0f);
        }

        // The point the anchors give in the parent's rect (relative to the parent's pivot), blended by
        // the pivot when the anchors are apart; zero under a plain Transform.
        Vector2 AnchorReference()
        {
            if (!(m_Parent is RectTransform parentRect))
            {
                return new Vector2(0f, 0f);
            }
            Vector2 size = parentRect.Size();
            float ax = m_AnchorMin.x + (m_AnchorMax.x - m_AnchorMin.x) * m_Pivot.x;
            float ay = m_AnchorMin.y + (m_AnchorMax.y - m_AnchorMin.y) * m_Pivot.y;
            return new Vector2(size.x * (ax - parentRect.m_Pivot.x), size.y * (ay - parentRect.m_Pivot.y));
        }
    }
}
