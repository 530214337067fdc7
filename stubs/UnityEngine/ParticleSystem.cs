// Stand-in for Unity's UnityEngine.ParticleSystem.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public sealed class ParticleSystem : UnityEngine.Component
    {
        public void Pause() { throw new System.NotImplementedException(); }
        public void Play() { throw new System.NotImplementedException(); }
        public void Stop() { throw new System.NotImplementedException(); }
    }
}
