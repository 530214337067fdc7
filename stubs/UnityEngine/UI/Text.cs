// Stand-in for Unity's UnityEngine.UI.Text.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine.UI
{
    public class Text : UnityEngine.UI.MaskableGraphic
    {
        protected string m_Text;
        public bool supportRichText { get; set; }
        public int fontSize { get; set; }
        public virtual string text { get; set; }
    }
}
