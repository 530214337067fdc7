// Stand-in for Unity's UnityEngine.UI.Selectable.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine.UI
{
    public class Selectable : UnityEngine.EventSystems.UIBehaviour
    {
        public virtual void OnPointerDown(PointerEventData eventData) { throw new System.NotImplementedException(); }
        public virtual void OnPointerExit(PointerEventData eventData) { throw new System.NotImplementedException(); }
        public virtual void OnPointerUp(PointerEventData eventData) { throw new System.NotImplementedException(); }
    }
}
