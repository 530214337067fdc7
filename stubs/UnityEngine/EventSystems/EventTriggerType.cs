// Stand-in for Unity's UnityEngine.EventSystems.EventTriggerType.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine.EventSystems
{
    public enum EventTriggerType
    {
        BeginDrag,
        Drag,
        EndDrag,
    }
}
