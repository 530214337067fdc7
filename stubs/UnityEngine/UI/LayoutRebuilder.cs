// Stand-in for Unity's UnityEngine.UI.LayoutRebuilder.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine.UI
{
    public class LayoutRebuilder
    {
        // Lays out layoutRoot's layout groups now, parents before children: a rect's enabled groups place
        // its children, then each child is done the same way (a rect without a group ends the descent).
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
        {
            PerformLayoutControl(layoutRoot, true);
            PerformLayoutControl(layoutRoot, false);
        }

        static void PerformLayoutControl(RectTransform rect, bool horizontal)
        {
            if (rect == null)
            {
                return;
            }
            LayoutGroup[] groups = Array.FindAll(rect.GetComponents<LayoutGroup>(), g => g.isActiveAndEnabled);
            if (groups.Length == 0)
            {
                return;
            }
            foreach (LayoutGroup group in groups)
            {
                if (horizontal)
                {
                    group.SetLayoutHorizontal();
                }
                else
                {
                    group.SetLayoutVertical();
                }
            }
            for (int i = 0; i < rect.childCount; ++i)
            {
                PerformLayoutControl(rect.GetChild(i) as RectTransform, horizontal);
            }
        }
    }
}
