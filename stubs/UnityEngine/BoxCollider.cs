// Stand-in for Unity's UnityEngine.BoxCollider.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public sealed class BoxCollider : UnityEngine.Collider
    {
        public Vector3 center { get; set; }
        // A new box is a unit cube, as in Unity.
        public Vector3 size { get; set; } = Vector3.one;
    }
}
