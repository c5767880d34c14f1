using System;
using DevExpress.Xpf.Grid;

namespace Melnotro.ExtensibleLibraries.Wpf
{
    /// <summary>
    /// A table view whose edit form tells when it opens and closes, and whether its changes were
    /// taken (InlineFormClosed), and that asks before the focus leaves a row (FocusedRowChanging).
    /// </summary>
    public class TableViewEx : TableView
    {
        public TableViewEx()
        {
            EditFormManager = new EditFormManagerEx(this);
            EditFormManager.InlineFormClosed += (s, e) => InlineFormClosed?.Invoke(this, e);
        }

        public EditFormManagerEx EditFormManager { get; }

        public event EventHandler EditFormOpened;

        public event EventHandler EditFormClosed;

        public event EventHandler<InlineFormClosedEventArgs> InlineFormClosed;

        public event EventHandler<CanceledEventArgs> FocusedRowChanging;

        public override void ShowEditForm()
        {
            base.ShowEditForm();
            if (IsEditFormVisible)
                EditFormOpened?.Invoke(this, EventArgs.Empty);
        }

        public override void HideEditForm()
        {
            var wasVisible = IsEditFormVisible;
            base.HideEditForm();
            if (wasVisible)
                EditFormClosed?.Invoke(this, EventArgs.Empty);
        }

        protected override bool CanChangeFocusedRow(int rowHandle)
        {
            var args = new CanceledEventArgs();
            FocusedRowChanging?.Invoke(this, args);
            return !args.Cancel;
        }
    }
}
