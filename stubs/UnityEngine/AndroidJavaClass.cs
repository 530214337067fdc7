// Stand-in for Unity's UnityEngine.AndroidJavaClass.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public class AndroidJavaClass : UnityEngine.AndroidJavaObject
    {
        public AndroidJavaClass() { }
        public AndroidJavaClass(string className) { }
    }
}
