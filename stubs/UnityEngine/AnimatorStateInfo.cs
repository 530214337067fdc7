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
        public float normalizedTime { get; set; }
        // The state played by that name's hash (Animator.StringToHash).
        public bool IsName(string name) { return Animator.StringToHash(name) == fullPathHash; }
    }
}
