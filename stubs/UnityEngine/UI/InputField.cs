// Stand-in for Unity's UnityEngine.UI.InputField.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine.UI
{
    public class InputField : UnityEngine.UI.Selectable
    {
        public InputField.OnChangeEvent onValueChanged { get; set; }
        public InputField.SubmitEvent onEndEdit { get; set; }
        public string text { get; set; }
        public class OnChangeEvent : UnityEngine.Events.UnityEvent<string>
        {
        }
        public class SubmitEvent : UnityEngine.Events.UnityEvent<string>
        {
        }
    }
}
