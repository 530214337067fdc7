// Stand-in for Unity's UnityEngine.UI.LayoutElement.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class LayoutElement : UnityEngine.EventSystems.UIBehaviour
    {
        /// <summary>
        /// Both default 0 here, -1 in Unity.
        /// </summary>
        public float preferredHeight { get; set; }
        public float preferredWidth { get; set; }
    }
}
