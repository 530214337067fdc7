// Stand-in for Unity's UnityEngine.EventSystems.IPointerDownHandler.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine.EventSystems
{
    public interface IPointerDownHandler : UnityEngine.EventSystems.IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }
}
