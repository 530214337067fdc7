// Stand-in for Unity's UnityEngine.EventSystems.BaseEventData.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine.EventSystems
{
    public class BaseEventData : UnityEngine.EventSystems.AbstractEventData
    {
    }
}
