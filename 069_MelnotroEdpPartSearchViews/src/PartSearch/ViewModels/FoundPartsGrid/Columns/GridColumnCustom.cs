/*
 * A DevExpress grid column that blocks single-column dragging and left-button presses while it is
 * not attached to a view (View is null). It marks those mouse events handled, so the base handling
 * never runs.
 */
using System.Windows.Input;
using DevExpress.Xpf.Grid;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels.FoundPartsGrid.Columns
{
    public class GridColumnCustom : GridColumn
    {
        protected override bool CanStartDragSingleColumn => View != null;

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            if (View == null)
            {
                e.Handled = true;
                return;
            }

            base.OnPreviewMouseLeftButtonDown(e);
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            if (View == null)
            {
                e.Handled = true;
                return;
            }

            base.OnMouseLeftButtonDown(e);
        }
    }
}
