// Stand-in for Unity's UnityEngine.UI.ScrollRect.
// A drag moves the content with the pointer, kept inside the view's bounds (Unity's Clamped
// movement); there is no elastic overshoot and no inertia motion after release. velocity is the
// content's speed over the last frame while dragging, zero otherwise. onValueChanged is invoked in
// LateUpdate with normalizedPosition when the content moved or a rect changed, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine.UI
{
    public class ScrollRect : UnityEngine.EventSystems.UIBehaviour, UnityEngine.EventSystems.IInitializePotentialDragHandler, UnityEngine.EventSystems.IBeginDragHandler, UnityEngine.EventSystems.IEndDragHandler, UnityEngine.EventSystems.IDragHandler, UnityEngine.EventSystems.IScrollHandler
    {
        ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();
        Vector2 m_PointerStartLocalCursor;
        Vector2 m_ContentStartPosition;
        bool m_Dragging;
        Vector2 m_PrevPosition;
        Rect m_PrevContentBounds;
        Rect m_PrevViewBounds;

        public RectTransform content { get; set; }
        public RectTransform viewport { get; set; }
        public bool horizontal { get; set; } = true;
        public bool vertical { get; set; } = true;
        public bool inertia { get; set; } = true;
        public float decelerationRate { get; set; } = 0.135f;
        /// <summary>
        /// The stub never reads this: a scroll event doesn't move the content, while Unity's
        /// OnScroll moves it by the wheel delta times this value.
        /// </summary>
        public float scrollSensitivity { get; set; } = 1f;
        public Vector2 velocity { get; set; }

        public ScrollRect.ScrollRectEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        RectTransform viewRect
        {
            get { return viewport != null ? viewport : (RectTransform)transform; }
        }

        public Vector2 normalizedPosition
        {
            get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); }
            set
            {
                SetNormalizedPosition(value.x, 0);
                SetNormalizedPosition(value.y, 1);
            }
        }

        // 0 with the content's left edge at the view's left edge, 1 with the right edges together.
        public float horizontalNormalizedPosition
        {
            get { return GetNormalizedPosition(0); }
            set { SetNormalizedPosition(value, 0); }
        }

        // 0 with the content's bottom edge at the view's bottom edge, 1 with the top edges together.
        public float verticalNormalizedPosition
        {
            get { return GetNormalizedPosition(1); }
            set { SetNormalizedPosition(value, 1); }
        }

        public virtual void OnInitializePotentialDrag(PointerEventData eventData)
        {
            velocity = Vector2.zero;
        }

        /// <summary>
        /// Unity starts a drag only for the left mouse button; this stub starts one for any button.
        /// </summary>
        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (!IsActive() || content == null)
            {
                return;
            }
            m_PointerStartLocalCursor = LocalCursor(eventData);
            m_ContentStartPosition = content.anchoredPosition;
            m_Dragging = true;
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!m_Dragging || !IsActive() || content == null)
            {
                return;
            }
            Vector2 position = m_ContentStartPosition + (LocalCursor(eventData) - m_PointerStartLocalCursor);
            position += CalculateOffset(position - content.anchoredPosition);
            SetContentAnchoredPosition(position);
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
            m_Dragging = false;
        }

        public virtual void StopMovement()
        {
            velocity = Vector2.zero;
        }

        /// <summary>
        /// Unlike Unity's, this LateUpdate never snaps content back inside the view when not
        /// dragging, so content left outside after a resize stays put until a drag.
        /// </summary>
        protected virtual void LateUpdate()
        {
            if (content == null)
            {
                return;
            }
            float deltaTime = Time.unscaledDeltaTime;
            // Unity blends velocity toward the frame's speed (a lerp by deltaTime times 10) rather
            // than taking it raw.
            velocity = m_Dragging && deltaTime > 0f ? (content.anchoredPosition - m_PrevPosition) / deltaTime : Vector2.zero;
            Rect contentBounds = ContentBounds();
            Rect viewBounds = viewRect.rect;
            if (content.anchoredPosition != m_PrevPosition || contentBounds != m_PrevContentBounds || viewBounds != m_PrevViewBounds)
            {
                m_PrevPosition = content.anchoredPosition;
                m_PrevContentBounds = contentBounds;
                m_PrevViewBounds = viewBounds;
                m_OnValueChanged.Invoke(normalizedPosition);
            }
        }

        // The screen point in the view's local space (the stand-in's screen is the canvas plane).
        Vector2 LocalCursor(PointerEventData eventData)
        {
            return viewRect.InverseTransformPoint(new Vector3(eventData.position.x, eventData.position.y, 0f));
        }

        void SetContentAnchoredPosition(Vector2 position)
        {
            if (!horizontal)
            {
                position.x = content.anchoredPosition.x;
            }
            if (!vertical)
            {
                position.y = content.anchoredPosition.y;
            }
            if (position != content.anchoredPosition)
            {
                content.anchoredPosition = position;
            }
        }

        // The content's rect in the view's space, grown to the view's size (about the content's
        // pivot) when it is smaller, as Unity's bounds are.
        Rect ContentBounds()
        {
            Vector3[] corners = new Vector3[4];
            content.GetWorldCorners(corners);
            Vector2 min = new Vector2(float.MaxValue, float.MaxValue);
            Vector2 max = new Vector2(float.MinValue, float.MinValue);
            foreach (Vector3 corner in corners)
            {
                Vector3 p = viewRect.InverseTransformPoint(corner);
                min = new Vector2(Mathf.Min(min.x, p.x), Mathf.Min(min.y, p.y));
                max = new Vector2(Mathf.Max(max.x, p.x), Mathf.Max(max.y, p.y));
            }
            Vector2 size = max - min;
            Vector2 center = (min + max) / 2f;
            Vector2 viewSize = viewRect.rect.size;
            Vector2 pivot = content.pivot;
            if (viewSize.x > size.x)
            {
                center.x -= (viewSize.x - size.x) * (pivot.x - 0.5f);
                size.x = viewSize.x;
            }
            if (viewSize.y > size.y)
            {
                center.y -= (viewSize.y - size.y) * (pivot.y - 0.5f);
                size.y = viewSize.y;
            }
            return new Rect(center - size / 2f, size);
        }

        // How far the content must move back so that a move by delta leaves no gap inside the view.
        Vector2 CalculateOffset(Vector2 delta)
        {
            Rect bounds = ContentBounds();
            Rect view = viewRect.rect;
            Vector2 offset = Vector2.zero;
            if (horizontal)
            {
                float min = bounds.xMin + delta.x;
                float max = bounds.xMax + delta.x;
                if (min > view.xMin)
                {
                    offset.x = view.xMin - min;
                }
                else if (max < view.xMax)
                {
                    offset.x = view.xMax - max;
                }
            }
            if (vertical)
            {
                float min = bounds.yMin + delta.y;
                float max = bounds.yMax + delta.y;
                if (max < view.yMax)
                {
                    offset.y = view.yMax - max;
                }
                else if (min > view.yMin)
                {
                    offset.y = view.yMin - min;
                }
            }
            return offset;
        }

        float GetNormalizedPosition(int axis)
        {
            if (content == null)
            {
                return 0f;
            }
            Rect bounds = ContentBounds();
            Rect view = viewRect.rect;
            float contentMin = axis == 0 ? bounds.xMin : bounds.yMin;
            float viewMin = axis == 0 ? view.xMin : view.yMin;
            float hidden = axis == 0 ? bounds.width - view.width : bounds.height - view.height;
            if (hidden <= 0f)
            {
                return viewMin > contentMin ? 1f : 0f;
            }
            return (viewMin - contentMin) / hidden;
        }

        void SetNormalizedPosition(float value, int axis)
        {
            if (content == null)
            {
                return;
            }
            Rect bounds = ContentBounds();
            Rect view = viewRect.rect;
            float contentMin = axis == 0 ? bounds.xMin : bounds.yMin;
            float viewMin = axis == 0 ? view.xMin : view.yMin;
            float hidden = axis == 0 ? bounds.width - view.width : bounds.height - view.height;
            float move = viewMin - value * hidden - contentMin;
            if (Mathf.Abs(move) > 0.01f)
            {
                Vector2 position = content.anchoredPosition;
                content.anchoredPosition = axis == 0 ? new Vector2(position.x + move, position.y) : new Vector2(position.x, position.y + move);
                Vector2 v = velocity;
                velocity = axis == 0 ? new Vector2(0f, v.y) : new Vector2(v.x, 0f);
            }
        }

        public class ScrollRectEvent : UnityEngine.Events.UnityEvent<UnityEngine.Vector2>
        {
        }
    }
}
