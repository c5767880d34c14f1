/*
 * Builds the board stack report dialog's state from the repository. It reads the units, then
 * creates one row view model per report column, with Index equal to the column's position, and
 * exposes the rows through a CollectionViewSource sorted ascending by Index. Moving a row does not
 * reorder the collection. It swaps the Index values of the selected row and its neighbour, tells
 * the repository MoveUp or MoveDown with the old position, and re-applies the sort so the view
 * shows the new order. Changing MeasureUnit, directly or through SwitchUnitsCommand, writes the
 * unit to the repository.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;
using Melnotro.Common.Dialogs.Common.Enums;
using Melnotro.Controls.Wpf;
using Melnotro.PCB.Dialogs.BoardStackReportPropertiesDialog.Repositories;

namespace Melnotro.PCB.Dialogs.BoardStackReportPropertiesDialog.ViewModels
{
    public class BoardStackReportPropertiesDialogViewModel : NotifyPropertyChangedBase
    {
        private readonly IBoardStackReportPropertiesRepository repository;
        private Units measureUnit;
        private SimpleCommand applyCommand;
        private SimpleCommand cancelCommand;
        private SimpleCommand switchUnitsCommand;
        private ObservableItemsCollection<BoardStackReportRowViewModel> treeViewData;
        private CollectionViewSource treeViewSource;

        public BoardStackReportPropertiesDialogViewModel(IBoardStackReportPropertiesRepository repository)
        {
            this.repository = repository;
            MeasureUnit = (Units) repository.GetUnits();
            // Initialize uses the repository for every row, so it runs only after the field is
            // assigned.
            Initialize();
        }

        private void Initialize()
        {
            TreeViewData = PopulateRows();
            
            treeViewSource = new CollectionViewSource();
            treeViewSource.Source = TreeViewData;

            // The CanExecute delegates stop moves with no selection or past either end.
            MoveUpCommand = new SimpleCommand(() => { ChangePosition(true); }, () => CanExecuteMove(true));
            MoveDownCommand = new SimpleCommand(() => { ChangePosition(false); }, () => CanExecuteMove(false));

            // UpdateSorting reads TreeViewDataSource, so the source has to be created and filled
            // first.
            UpdateSorting();
        }

        private BoardStackReportRowViewModel selectedItem;
        public BoardStackReportRowViewModel SelectedItem
        {
            get { return selectedItem; }
            set { Set(ref selectedItem, value); }
        }

        /// <summary>
        /// With 5 rows, the row with Index 0 cannot move up and the row with Index 4 cannot move
        /// down. The bounds come from treeViewData.Count, so they assume Index values run
        /// 0..Count-1 with no gaps.
        /// </summary>
        private bool CanExecuteMove(bool up)
        {
            if (SelectedItem == null) return false;
            if (up && SelectedItem.Index == 0) return false;
            if (!up && SelectedItem.Index == treeViewData.Count - 1) return false;

            return true;
        }

        private void ChangePosition(bool up)
        {
            // Example: the selected row has Index 2 and moves up. newPos becomes 1, the row at 1
            // gets Index 2, the selected row gets Index 1, and the repository receives MoveUp(2).
            int oldPos = SelectedItem.Index;
            int newPos = oldPos;

            if (up)
                newPos--;
            else
                newPos++;

            BoardStackReportRowViewModel oldRow = TreeViewData.Where(item => item.Index == oldPos).FirstOrDefault();
            BoardStackReportRowViewModel newRow = TreeViewData.Where(item => item.Index == newPos).FirstOrDefault();

            // If either position has no row, nothing changes and the repository is not called.
            if (oldRow == null || newRow == null) return;

            oldRow.Index = newPos;
            newRow.Index = oldPos;

            // The repository gets the position before the swap, matching the column it still holds
            // at that slot.
            if (up)
                repository.MoveUp(oldPos);
            else
                repository.MoveDown(oldPos);

            UpdateSorting();
        }

        /// <summary>
        /// Changing Index on an item does not re-sort the view by itself. So the sort description
        /// is rebuilt and the view is refreshed after each swap.
        /// </summary>
        private void UpdateSorting()
        {
         
            TreeViewDataSource.SortDescriptions.Clear();
            TreeViewDataSource.SortDescriptions.Add(new SortDescription("Index", ListSortDirection.Ascending));
            TreeViewDataSource.View.Refresh();
        }

        private ObservableItemsCollection<BoardStackReportRowViewModel> PopulateRows()
        {
            ObservableItemsCollection < BoardStackReportRowViewModel > rows = new ObservableItemsCollection<BoardStackReportRowViewModel>();

            // Suspension matters because the initializer sets Visible before Index. The Visible
            // setter would call SetColumnVisible with Index still 0 and overwrite column 0 with
            // another column's value. While suspended, that write is dropped.
            repository.SuspendUpdate();
            // The column count is read again on each pass through the loop.
            for (int i = 0; i < repository.GetColumnsCount(); i++)
            {
                string title = repository.GetColumnTitle(i);
                bool visible = repository.GetColumnVisible(i);

                BoardStackReportRowViewModel row = new BoardStackReportRowViewModel(repository)
                {
                    Name = title,
                    Visible = visible,
                    Index = i,
                };

                rows.Add(row);
            }

            repository.ResumeUpdate();

            return rows;
        }

        public Units MeasureUnit
        {
            get { return measureUnit; }
            set
            {
                // The enum goes through byte into RT_PCB.TUnit, so the two enums must share
                // numeric values.
                SetAndRun(ref measureUnit, value, () =>
                    repository.SetUnits((RT_PCB.TUnit) (byte) value));
            }
        }

        public ICommand ApplyCommand
        {
            get { return applyCommand ?? (applyCommand = new SimpleCommand(() => { })); }
        }

        public ICommand CancelCommand
        {
            get { return cancelCommand ?? (cancelCommand = new SimpleCommand(() => { })); }
        }

        public ICommand SwitchUnitsCommand
        {
            // The command is created on first access and reused afterwards.
            get { return switchUnitsCommand ?? (switchUnitsCommand = new SimpleCommand(SwitchUnit)); }
        }

        private void SwitchUnit()
        {
            // Imperial becomes Metric; any other value becomes Imperial.
            MeasureUnit = MeasureUnit == Units.Imperial ? Units.Metric : Units.Imperial;
        }

        public ObservableItemsCollection<BoardStackReportRowViewModel> TreeViewData
        {
            get { return treeViewData; }
            set
            {
                this.Set(ref treeViewData, value);
            }
        }

        public CollectionViewSource TreeViewDataSource
        {
            get { return treeViewSource; }
            set
            {
                this.Set(ref treeViewSource, value);
            }
        }


        /// <summary>
        /// These are plain auto-properties assigned once in Initialize, with no change
        /// notification.
        /// </summary>
        public ICommand MoveUpCommand { get; set; }
        public ICommand MoveDownCommand { get; set; }
    }
}
