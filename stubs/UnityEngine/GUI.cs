// Stand-in for Unity's UnityEngine.GUI.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public class GUI
    {
        public static void Label(Rect position, string text, GUIStyle style) { throw new System.NotImplementedException(); }
    }
}
