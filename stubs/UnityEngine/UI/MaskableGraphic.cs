// Stand-in for Unity's UnityEngine.UI.MaskableGraphic.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine.UI
{
    public abstract class MaskableGraphic : UnityEngine.UI.Graphic, UnityEngine.UI.IMaterialModifier
    {
    }
}
