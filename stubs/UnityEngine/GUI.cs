// Stand-in for Unity's UnityEngine.GUI (immediate-mode GUI drawn from OnGUI): nothing is drawn, but the
// labels drawn in the last frame are kept for the player's screen dump.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public class GUI
    {
        static readonly List<(Rect position, string text)> s_Labels = new List<(Rect position, string text)>();

        public static void Label(Rect position, string text, GUIStyle style)
        {
            s_Labels.Add((position, text));
        }

        // Stand-in only: the labels drawn by OnGUI in the last frame, in the order drawn.
        public static (Rect position, string text)[] drawnLabels
        {
            get { return s_Labels.ToArray(); }
        }

        // PlayerLoop calls this before each frame's OnGUI: what was drawn before is gone.
        internal static void BeginFrame()
        {
            s_Labels.Clear();
        }
    }
}
