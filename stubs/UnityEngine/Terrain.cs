// Stand-in for Unity's UnityEngine.Terrain.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public sealed class Terrain : UnityEngine.Behaviour
    {
        public Vector4 lightmapScaleOffset { get; set; }
        public int lightmapIndex { get; set; }
    }
}
