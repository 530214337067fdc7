// Stand-in for Unity's UnityEngine.AudioClip.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public sealed class AudioClip : UnityEngine.Object
    {
    }
}
