// Stand-in for Unity's UnityEngine.UI.Toggle.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine.UI
{
    public class Toggle : UnityEngine.UI.Selectable, UnityEngine.EventSystems.IPointerClickHandler
    {
        public Toggle.ToggleEvent onValueChanged = new ToggleEvent();
        bool m_IsOn;

        public bool isOn
        {
            get { return m_IsOn; }
            set
            {
                if (m_IsOn == value)
                {
                    return;
                }
                m_IsOn = value;
                onValueChanged.Invoke(value);
            }
        }

        /// <summary>
        /// Unity toggles only on a left click of an interactable toggle; here any click toggles.
        /// </summary>
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (IsActive())
            {
                isOn = !isOn;
            }
        }

        public class ToggleEvent : UnityEngine.Events.UnityEvent<bool>
        {
        }
    }
}
