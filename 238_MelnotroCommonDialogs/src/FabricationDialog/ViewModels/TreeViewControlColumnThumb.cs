/*
 * Thumb that resizes a TreeViewControlColumn by dragging. Mouse down records the pointer position
 * relative to the enclosing TreeViewControl and the column's current ActualWidth. Each move during
 * a drag sets the width to that start width plus the horizontal offset, clamped to 20 to 800, then
 * re-measures every ColumnGridLayoutPanel in the tree.
 */
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Melnotro.Common.Dialogs.FabricationDialog.Helpers;

namespace Melnotro.Common.Dialogs.FabricationDialog.ViewModels
{
    public class TreeViewControlColumnThumb : Thumb
    {
        const int MaxColumnWidth = 800;
        const int MinColumnWidth = 20;

        private int originalWidth;
        private Point originThumbPoint;
        private int prevDiff = 0;
        

        /// <summary>
        /// Panels lay out against column widths, so without this a new width is not reflected until
        /// something else triggers a measure.
        /// </summary>
        protected void InvalidateColumnsMeasure()
        {
            LayoutHelperEx.ForEachElement(TreeViewControl, fe => {
                if (fe is ColumnGridLayoutPanel layoutPanel) 
                    layoutPanel.InvalidateMeasure();
            });
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);

            // Measured against the tree rather than the thumb, because the thumb moves with the
            // column edge during the drag and thumb-relative positions would shift.
            originThumbPoint = e.GetPosition(TreeViewControl);
            if (DataContext is TreeViewControlColumn col)
            {
                originalWidth = col.ActualWidth;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!IsDragging)
                return;

            var position = e.GetPosition(TreeViewControl);

            // The cast truncates toward zero, so a start width of 100 with the pointer at -95.7
            // gives an offset of -95 and a raw width of 5, which clamps to 20.
            var offset = (int)(position.X - originThumbPoint.X);
            if (prevDiff != offset)
            {
                prevDiff = offset;
                if (DataContext is TreeViewControlColumn col)
                {
                    col.Width = Math.Min(MaxColumnWidth, Math.Max(MinColumnWidth, originalWidth + offset));
                    InvalidateColumnsMeasure();
                }

            }
        }

        /// <summary>
        /// Looked up from the parent chain on every access rather than cached.
        /// </summary>
        public TreeViewControl TreeViewControl
        {
            get
            {
                return LayoutHelperEx.FindParentObject<TreeViewControl>(this);
            }
        }
    }
}
