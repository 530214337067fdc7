// Stand-in for Unity's UnityEngine.LayerMask.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public struct LayerMask
    {
        public static int NameToLayer(string layerName) { throw new System.NotImplementedException(); }
    }
}
