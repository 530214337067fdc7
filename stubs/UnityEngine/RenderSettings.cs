// Stand-in for Unity's UnityEngine.RenderSettings.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public sealed class RenderSettings : UnityEngine.Object
    {
        public static FogMode fogMode { get; set; }
        public static float fogDensity { get; set; }
        public static float fogEndDistance { get; set; }
        public static float fogStartDistance { get; set; }
    }
}
