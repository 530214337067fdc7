// Stand-in for Unity's UnityEngine.Renderer.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public class Renderer : UnityEngine.Component
    {
        public Material material { get; set; }
        public Material sharedMaterial { get; set; }
        public Vector4 lightmapScaleOffset { get; set; }
        public bool enabled { get; set; }
        public int lightmapIndex { get; set; }
        public int sortingOrder { get; set; }
    }
}
