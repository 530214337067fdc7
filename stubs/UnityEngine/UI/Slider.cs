// Stand-in for Unity's UnityEngine.UI.Slider.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine.UI
{
    public class Slider : UnityEngine.UI.Selectable
    {
        public Slider.SliderEvent onValueChanged { get; set; }
        public float maxValue { get; set; }
        public float minValue { get; set; }
        public float value { get; set; }
        public class SliderEvent : UnityEngine.Events.UnityEvent<float>
        {
        }
    }
}
