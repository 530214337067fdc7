// Stand-in for Unity's UnityEngine.UIVertex.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public struct UIVertex
    {
        public Color32 color;
        public Vector2 uv0;
        public Vector3 position;
        public static UIVertex simpleVert;
    }
}
