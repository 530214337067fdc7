// Stand-in for Unity's UnityEngine.MeshFilter.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public sealed class MeshFilter : UnityEngine.Component
    {
        public Mesh mesh { get; set; }
        public Mesh sharedMesh { get; set; }
    }
}
