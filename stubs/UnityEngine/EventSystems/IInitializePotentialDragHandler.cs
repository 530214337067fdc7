// Stand-in for Unity's UnityEngine.EventSystems.IInitializePotentialDragHandler.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine.EventSystems
{
    public interface IInitializePotentialDragHandler : UnityEngine.EventSystems.IEventSystemHandler
    {
        void OnInitializePotentialDrag(PointerEventData eventData);
    }
}
