// Stand-in for Unity's UnityEngine.EventSystems.IDragHandler.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine.EventSystems
{
    public interface IDragHandler : UnityEngine.EventSystems.IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }
}
