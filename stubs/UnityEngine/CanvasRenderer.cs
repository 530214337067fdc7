// Stand-in for Unity's UnityEngine.CanvasRenderer.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public sealed class CanvasRenderer : UnityEngine.Component
    {
        public void SetAlpha(float alpha) { throw new System.NotImplementedException(); }
        public void SetColor(Color color) { throw new System.NotImplementedException(); }
    }
}
