// Stand-in for Unity's UnityEngine.UI.GridLayoutGroup.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

namespace UnityEngine.UI
{
    /// <summary>
    /// Unlike Unity's, it reports no preferred size to the layout system; it only places children.
    /// </summary>
    public class GridLayoutGroup : UnityEngine.UI.LayoutGroup
    {
        public Vector2 cellSize { get; set; } = new Vector2(100f, 100f);
        public Vector2 spacing { get; set; }
        public GridLayoutGroup.Constraint constraint { get; set; }
        /// <summary>
        /// Unity's setter raises values below 1 to 1; this stub stores any value.
        /// </summary>
        public int constraintCount { get; set; } = 2;

        // Cells fill rows from the upper left (Unity's default start corner, axis and alignment; no
        // padding): as many columns as fit the width, or as the constraint fixes.
        public override void SetLayoutHorizontal() { SetCellsAlongAxis(0); }
        public override void SetLayoutVertical() { SetCellsAlongAxis(1); }

        void SetCellsAlongAxis(int axis)
        {
            List<RectTransform> children = rectChildren;
            int cellCountX;
            if (constraint == Constraint.FixedColumnCount)
            {
                cellCountX = constraintCount;
            }
            else if (constraint == Constraint.FixedRowCount)
            {
                cellCountX = Mathf.CeilToInt(children.Count / (float)constraintCount - 0.001f);
            }
            else if (cellSize.x + spacing.x <= 0)
            {
                cellCountX = int.MaxValue;
            }
            else
            {
                cellCountX = Mathf.Max(1, Mathf.FloorToInt((rectTransform.rect.width + spacing.x + 0.001f) / (cellSize.x + spacing.x)));
            }
            int cellsPerRow = Mathf.Max(1, cellCountX);
            for (int i = 0; i < children.Count; ++i)
            {
                if (axis == 0)
                {
                    SetChildAlongAxis(children[i], 0, (cellSize.x + spacing.x) * (i % cellsPerRow), cellSize.x);
                }
                else
                {
                    SetChildAlongAxis(children[i], 1, (cellSize.y + spacing.y) * (i / cellsPerRow), cellSize.y);
                }
            }
        }
        public enum Constraint
        {
            Flexible = 0,
            FixedColumnCount = 1,
            FixedRowCount = 2,
        }
    }
}
