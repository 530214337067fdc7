// Stand-in for Unity's UnityEngine.AnimatorStateInfo.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        public int fullPathHash { get; set; }
        public bool IsName(string name) { throw new System.NotImplementedException(); }
    }
}
