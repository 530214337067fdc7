// Stand-in for Unity's UnityEngine.Material.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public class Material : UnityEngine.Object
    {
        public Vector4 GetVector(string name) { throw new System.NotImplementedException(); }
        public float GetFloat(string name) { throw new System.NotImplementedException(); }
        public void SetColor(string name, Color color) { throw new System.NotImplementedException(); }
        public void SetTexture(string name, Texture texture) { throw new System.NotImplementedException(); }
        public void SetTextureScale(string name, Vector2 value) { throw new System.NotImplementedException(); }
        public void SetVector(string name, Vector4 vector) { throw new System.NotImplementedException(); }
    }
}
