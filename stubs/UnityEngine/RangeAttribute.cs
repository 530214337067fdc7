// Stand-in for Unity's UnityEngine.RangeAttribute.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public class RangeAttribute : UnityEngine.PropertyAttribute
    {
        public RangeAttribute() { }
        public RangeAttribute(float min, float max) { }
    }
}
