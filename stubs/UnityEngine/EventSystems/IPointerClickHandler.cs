// Stand-in for Unity's UnityEngine.EventSystems.IPointerClickHandler.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler : UnityEngine.EventSystems.IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}
