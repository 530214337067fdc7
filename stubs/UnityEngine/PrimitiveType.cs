// Stand-in for Unity's UnityEngine.PrimitiveType.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public enum PrimitiveType
    {
        Cube,
    }
}
