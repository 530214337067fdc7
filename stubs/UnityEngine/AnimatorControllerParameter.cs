// Stand-in for Unity's UnityEngine.AnimatorControllerParameter.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public class AnimatorControllerParameter
    {
        public AnimatorControllerParameterType type { get; set; }
        public string name { get; set; }
    }
}
