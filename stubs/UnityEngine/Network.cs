// Stand-in for Unity's UnityEngine.Network.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public sealed class Network
    {
        public static NetworkPlayer player { get; set; }
    }
}
