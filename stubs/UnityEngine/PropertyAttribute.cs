// Stand-in for Unity's UnityEngine.PropertyAttribute.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public class PropertyAttribute : System.Attribute
    {
    }
}
