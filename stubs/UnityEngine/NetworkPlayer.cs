// Stand-in for Unity's UnityEngine.NetworkPlayer.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public struct NetworkPlayer
    {
        public string ipAddress { get; set; }
    }
}
