// Stand-in for Unity's UnityEngine.Shader.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public sealed class Shader : UnityEngine.Object
    {
        public static int PropertyToID(string name) { throw new System.NotImplementedException(); }
        public static void SetGlobalFloat(int nameID, float value) { throw new System.NotImplementedException(); }
        public static void SetGlobalVector(int nameID, Vector4 value) { throw new System.NotImplementedException(); }
    }
}
