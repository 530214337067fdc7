// Stand-in for Unity's UnityEngine.AudioSource.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public sealed class AudioSource : UnityEngine.Behaviour
    {
        public AudioClip clip { get; set; }
        public bool isPlaying { get; set; }
        public bool loop { get; set; }
        public void Play() { throw new System.NotImplementedException(); }
        public void Stop() { throw new System.NotImplementedException(); }
    }
}
