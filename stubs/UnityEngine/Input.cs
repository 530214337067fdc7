// Stand-in for Unity's UnityEngine.Input.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public sealed class Input
    {
        public static bool GetKeyDown(KeyCode key) { throw new System.NotImplementedException(); }
    }
}
