/*
 * Makes one banded-grid column header look merged with the band header above it. It finds the
 * header cell for the given field, lifts it 25 pixels and turns off clipping on the surrounding
 * containers so the lifted part stays visible.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Melnotro.ConstraintsManager.UI.Views.Controls.Grids;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Grid;

namespace Melnotro.ConstraintsManager.UI.Utils
{
    public static class ColumnUtils
    {
        public static void MergeHeaders(GridControlEx rootGrid, string fieldName)
        {
            var child = LayoutHelper.FindElement(rootGrid, el =>
            {
                if (el is GridColumnHeader container)
                {
                    if (container.DataContext is DevExpress.Xpf.Grid.GridColumn c && c.FieldName == fieldName)
                    {
                        return true;
                    }
                }
                return false;
            }) as GridColumnHeader;

            var headerControl = LayoutHelper.FindParentObject<BandedViewHeaderItemsControl>(child);
            // Looks for the nearest layout or visual ancestor Border whose Name is empty.
            var border = LayoutHelper.FindLayoutOrVisualParentObject(child, x => x is Border b && b.Name == "", false, null) as Border;
            // The brush and clipping changes are applied only when both ancestors were found.
            if (headerControl != null && border != null)
            {
                headerControl.BorderBrush = Brushes.Transparent;
                headerControl.ClipToBounds = false;
                border.ClipToBounds = false;
            }

            if (child != null)
            {
                // The negative top margin pulls the header over the band row above, and the
                // clipping changes keep that shifted part from being cut off.
                child.Margin = new Thickness(0,-25,0,0);
                var content = LayoutHelper.FindParentObject<ContentPresenter>(child);
                content.Clip = null;
                content.SetValue(FrameworkElementHelper.IsClippedProperty, false);
            }
        }
    }
}
