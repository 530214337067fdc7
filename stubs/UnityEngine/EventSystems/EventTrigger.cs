// Stand-in for Unity's UnityEngine.EventSystems.EventTrigger.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine.EventSystems
{
    public class EventTrigger : UnityEngine.MonoBehaviour
    {
        public List<EventTrigger.Entry> triggers { get; set; }
        public virtual void OnBeginDrag(PointerEventData eventData) { throw new System.NotImplementedException(); }
        public virtual void OnDrag(PointerEventData eventData) { throw new System.NotImplementedException(); }
        public virtual void OnEndDrag(PointerEventData eventData) { throw new System.NotImplementedException(); }
        public virtual void OnInitializePotentialDrag(PointerEventData eventData) { throw new System.NotImplementedException(); }
        public virtual void OnPointerClick(PointerEventData eventData) { throw new System.NotImplementedException(); }
        public class Entry
        {
            public Entry() { }
            public EventTrigger.TriggerEvent callback;
            public EventTriggerType eventID;
        }
        public class TriggerEvent : UnityEngine.Events.UnityEvent<UnityEngine.EventSystems.BaseEventData>
        {
        }
    }
}
