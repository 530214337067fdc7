// Stand-in for Unity's UnityEngine.UI.Image.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine.UI
{
    public class Image : UnityEngine.UI.MaskableGraphic
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; }
        public int fillOrigin { get; set; }
    }
}
