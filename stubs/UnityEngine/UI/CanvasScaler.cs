// Stand-in for Unity's UnityEngine.UI.CanvasScaler.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine.UI
{
    public class CanvasScaler : UnityEngine.EventSystems.UIBehaviour
    {
        public CanvasScaler.ScaleMode uiScaleMode { get; set; }
        public float scaleFactor { get; set; } = 1f;
        public enum ScaleMode
        {
            ConstantPixelSize,
        }
    }
}
