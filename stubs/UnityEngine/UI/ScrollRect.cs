// Stand-in for Unity's UnityEngine.UI.ScrollRect.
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
        public RectTransform content { get; set; }
        public ScrollRect.ScrollRectEvent onValueChanged { get; set; }
        public bool inertia { get; set; }
        public float decelerationRate { get; set; }
        public float horizontalNormalizedPosition { get; set; }
        public float scrollSensitivity { get; set; }
        public float verticalNormalizedPosition { get; set; }
        public virtual void OnBeginDrag(PointerEventData eventData) { throw new System.NotImplementedException(); }
        public virtual void OnDrag(PointerEventData eventData) { throw new System.NotImplementedException(); }
        public virtual void OnEndDrag(PointerEventData eventData) { throw new System.NotImplementedException(); }
        public virtual void OnInitializePotentialDrag(PointerEventData eventData) { throw new System.NotImplementedException(); }
        public virtual void StopMovement() { throw new System.NotImplementedException(); }
        public class ScrollRectEvent : UnityEngine.Events.UnityEvent<UnityEngine.Vector2>
        {
        }
    }
}
