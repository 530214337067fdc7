// Stand-in for Unity's UnityEngine.Mesh.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public sealed class Mesh : UnityEngine.Object
    {
        public Color[] colors { get; set; }
        public Vector2[] uv2 { get; set; }
        public Vector3[] vertices { get; set; }
    }
}
