// Stand-in for Unity's UnityEngine.Rendering.GraphicsDeviceType.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine.Rendering
{
    public enum GraphicsDeviceType
    {
    }
}
