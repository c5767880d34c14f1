using System;
using System.Windows;
using System.Windows.Controls;
using Melnotro.Common.Dialogs.FabricationDialog.Helpers;

namespace Melnotro.Common.Dialogs.FabricationDialog.ViewModels
{
    /// <summary>
    /// Lays its children out side by side, each at the width of the column of its index in the
    /// tree view control it sits in (children past the last column keep their own width).
    /// </summary>
    public class ColumnGridLayoutPanel : Panel
    {
        private double ColumnWidth(TreeViewControl tree, int index, UIElement child) =>
            tree != null && index < tree.Columns.Count ? tree.Columns[index].ActualWidth : child.DesiredSize.Width;

        protected override Size MeasureOverride(Size availableSize)
        {
            var tree = LayoutHelperEx.FindParentObject<TreeViewControl>(this);
            double width = 0, height = 0;
            for (int i = 0; i < InternalChildren.Count; i++)
            {
                var child = InternalChildren[i];
                child.Measure(new Size(double.PositiveInfinity, availableSize.Height));
                width += ColumnWidth(tree, i, child);
                height = Math.Max(height, child.DesiredSize.Height);
            }
            return new Size(width, height);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            var tree = LayoutHelperEx.FindParentObject<TreeViewControl>(this);
            double x = 0;
            for (int i = 0; i < InternalChildren.Count; i++)
            {
                var child = InternalChildren[i];
                double width = ColumnWidth(tree, i, child);
                child.Arrange(new Rect(x, 0, width, finalSize.Height));
                x += width;
            }
            return finalSize;
        }
    }
}
