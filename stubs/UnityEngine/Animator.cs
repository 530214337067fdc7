// Stand-in for Unity's UnityEngine.Animator.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public class Animator : UnityEngine.Behaviour
    {
        public AnimatorControllerParameter[] parameters { get; set; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { throw new System.NotImplementedException(); }
        public void Play(int stateNameHash, int layer, float normalizedTime) { throw new System.NotImplementedException(); }
        public void ResetTrigger(string name) { throw new System.NotImplementedException(); }
        public void Update(float deltaTime) { throw new System.NotImplementedException(); }
    }
}
