// Stand-in for Unity's UnityEngine.SpriteRenderer.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public sealed class SpriteRenderer : UnityEngine.Renderer
    {
        public Sprite sprite { get; set; }
    }
}
