// Stand-in for Unity's UnityEngine.UI.BaseRaycaster.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine.UI
{
    public abstract class BaseRaycaster : UnityEngine.EventSystems.UIBehaviour
    {
    }
}
