// Stand-in for Unity's UnityEngine.AndroidJavaObject.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public class AndroidJavaObject : System.IDisposable
    {
        public FieldType GetStatic<FieldType>(string fieldName) { throw new System.NotImplementedException(); }
        public ReturnType Call<ReturnType>(string methodName, params object[] args) { throw new System.NotImplementedException(); }
        public void Call(string methodName, params object[] args) { throw new System.NotImplementedException(); }
        public void Dispose() { }
    }
}
