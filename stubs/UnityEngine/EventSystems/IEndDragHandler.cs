// Stand-in for Unity's UnityEngine.EventSystems.IEndDragHandler.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine.EventSystems
{
    public interface IEndDragHandler : UnityEngine.EventSystems.IEventSystemHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }
}
