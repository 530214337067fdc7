// Stand-in for Unity's UnityEngine.UI.ICanvasElement.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine.UI
{
    public interface ICanvasElement
    {
    }
}
