// Stand-in for Unity's UnityEngine.RenderTexture.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public class RenderTexture : UnityEngine.Texture
    {
        public RenderTexture() { }
        public RenderTexture(int width, int height, int depth) { }
        public void Release() { throw new System.NotImplementedException(); }
    }
}
