// Stand-in for Unity's UnityEngine.UI.LayoutGroup.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine.UI
{
    // Places its children's rects when the layout is rebuilt (LayoutRebuilder); Unity also rebuilds a
    // layout marked dirty before the canvas renders.
    [RequireComponent(typeof(RectTransform))]
    public abstract class LayoutGroup : UnityEngine.EventSystems.UIBehaviour
    {
        public RectTransform rectTransform { get { return transform as RectTransform; } }

        public virtual void SetLayoutHorizontal() { }
        public virtual void SetLayoutVertical() { }

        // The active children with a RectTransform, in order.
        protected List<RectTransform> rectChildren
        {
            get
            {
                List<RectTransform> children = new List<RectTransform>();
                for (int i = 0; i < transform.childCount; ++i)
                {
                    if (transform.GetChild(i) is RectTransform child && child.gameObject.activeInHierarchy)
                    {
                        children.Add(child);
                    }
                }
                return children;
            }
        }

        // Top-left anchored along the axis (0 x, 1 y), at pos from the parent's left or top edge.
        protected void SetChildAlongAxis(RectTransform rect, int axis, float pos, float size)
        {
            rect.anchorMin = axis == 0 ? new Vector2(0f, rect.anchorMin.y) : new Vector2(rect.anchorMin.x, 1f);
            rect.anchorMax = axis == 0 ? new Vector2(0f, rect.anchorMax.y) : new Vector2(rect.anchorMax.x, 1f);
            Vector2 sizeDelta = rect.sizeDelta;
            Vector2 position = rect.anchoredPosition;
            if (axis == 0)
            {
                sizeDelta.x = size;
                position.x = pos + size * rect.pivot.x;
            }
            else
            {
                sizeDelta.y = size;
                position.y = -pos - size * (1f - rect.pivot.y);
            }
            rect.sizeDelta = sizeDelta;
            rect.anchoredPosition = position;
        }
    }
}
