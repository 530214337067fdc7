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
        protected string m_Text = String.Empty;
        public bool supportRichText { get; set; }
        public int fontSize { get; set; }

        public virtual string text
        {
            get { return m_Text; }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    if (String.IsNullOrEmpty(m_Text))
                    {
                        return;
                    }
                    m_Text = String.Empty;
                    SetVerticesDirty();
                }
                else if (m_Text != value)
                {
                    m_Text = value;
                    SetVerticesDirty();
                }
            }
        }

        // Unity lays out the text's glyphs from its font here; the stand-in has no font, and Unity's
        // Text without a font builds nothing either.
        protected override void OnPopulateMesh(VertexHelper toFill) { }
    }
}
