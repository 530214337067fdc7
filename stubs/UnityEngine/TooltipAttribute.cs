// Stand-in for Unity's UnityEngine.TooltipAttribute.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public class TooltipAttribute : UnityEngine.PropertyAttribute
    {
        public TooltipAttribute() { }
        public TooltipAttribute(string tooltip) { }
    }
}
