// Stand-in for Unity's UnityEngine.UI.Selectable.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine.UI
{
    // Unity also moves the selection and plays the transition (tint, sprite swap) of the pressed
    // state here; the stand-in keeps only whether the pointer is down and inside.
    public class Selectable : UnityEngine.EventSystems.UIBehaviour, UnityEngine.EventSystems.IPointerDownHandler, UnityEngine.EventSystems.IPointerUpHandler, UnityEngine.EventSystems.IPointerExitHandler
    {
        bool m_PointerDown;
        bool m_PointerInside;

        protected bool IsPressed()
        {
            return IsActive() && m_PointerInside && m_PointerDown;
        }

        public virtual void OnPointerDown(PointerEventData eventData)
        {
            m_PointerDown = true;
            m_PointerInside = true;
        }

        public virtual void OnPointerExit(PointerEventData eventData)
        {
            m_PointerInside = false;
        }

        public virtual void OnPointerUp(PointerEventData eventData)
        {
            m_PointerDown = false;
        }
    }
}
