// Stand-in for Unity's UnityEngine.CanvasGroup.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public sealed class CanvasGroup : UnityEngine.Behaviour
    {
        public float alpha { get; set; } = 1f;
    }
}
