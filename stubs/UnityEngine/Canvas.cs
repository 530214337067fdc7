// Stand-in for Unity's UnityEngine.Canvas.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public sealed class Canvas : UnityEngine.Behaviour
    {
        public bool overrideSorting { get; set; }
        public float referencePixelsPerUnit { get; set; }
        public int sortingOrder { get; set; }
    }
}
