// Stand-in for Unity's UnityEngine.TextureFormat.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public enum TextureFormat
    {
        ARGB32,
        ETC2_RGBA8,
    }
}
