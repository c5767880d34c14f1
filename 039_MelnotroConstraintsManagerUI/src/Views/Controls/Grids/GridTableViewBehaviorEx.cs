/*
 * Customizes DevExpress grid mouse-move selection: if the wrapped TableViewEx reports
 * IsSelectionStopped, it calls ChangeSelectionState(false) and returns no drag selection;
 * otherwise the base behavior decides.
 */
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.Native;

namespace Melnotro.ConstraintsManager.UI.Views.Controls.Grids
{
    public class GridTableViewBehaviorEx : GridTableViewBehavior
    {
        private readonly TableViewEx tableViewEx;
        public GridTableViewBehaviorEx(TableView view)
           : base(view) 
        {
            // Throws InvalidCastException unless the view is a TableViewEx.
            this.tableViewEx = (TableViewEx)view;
        }
        protected override MouseMoveSelectionBase GetMouseMoveSelection(IDataViewHitInfo hitInfo)
        {
            if (tableViewEx.IsSelectionStopped)
            {
                tableViewEx.ChangeSelectionState(false); 
                return MouseMoveSelectionNone.Instance;
            }

           return base.GetMouseMoveSelection(hitInfo);
        }
    }
}
