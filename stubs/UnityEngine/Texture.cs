// Stand-in for Unity's UnityEngine.Texture.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public class Texture : UnityEngine.Object
    {
        public FilterMode filterMode { get; set; }
        public TextureWrapMode wrapMode { get; set; }
        public virtual int height { get; set; }
        public virtual int width { get; set; }
    }
}
