// Stand-in for Unity's UnityEngine.StaticBatchingUtility.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public sealed class StaticBatchingUtility
    {
        public static void Combine(GameObject staticBatchRoot) { throw new System.NotImplementedException(); }
    }
}
