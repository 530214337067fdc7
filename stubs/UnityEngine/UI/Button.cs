// Stand-in for Unity's UnityEngine.UI.Button.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine.UI
{
    public class Button : UnityEngine.UI.Selectable, UnityEngine.EventSystems.IPointerClickHandler
    {
        public Button.ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            // Unlike Unity, this ignores which pointer button clicked and whether the button is
            // interactable, and checks only that it is active.
            if (IsActive())
            {
                onClick.Invoke();
            }
        }

        public class ButtonClickedEvent : UnityEngine.Events.UnityEvent
        {
        }
    }
}
