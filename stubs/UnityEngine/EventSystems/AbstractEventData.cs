// Stand-in for Unity's UnityEngine.EventSystems.AbstractEventData.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine.EventSystems
{
    public abstract class AbstractEventData
    {
    }
}
