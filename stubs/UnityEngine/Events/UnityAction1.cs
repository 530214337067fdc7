// Stand-in for Unity's UnityEngine.Events.UnityAction.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);
}
