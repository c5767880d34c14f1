/*
 * Shows the board-outline clearance matrix as an editable grid. There is one row for each distinct
 * first clearance type found in RuleData.ClearanceByObjectTypeMatrix, and a frozen name column
 * plus nine length columns. Rows raise PropertyChanged, which this model turns into MinimumValue,
 * MinimumFrom and MinimumTo notifications unless IsUpdateSuspended is set. UpdateView and batch
 * edits set that flag, and EndBatchUpdate sends a single notification once the flag is cleared.
 * Grid cells are cached by (row, column) in Cells until NotifyItemsUpdated clears the cache. An
 * undo refresh discards all rows and rebuilds them from RuleData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Rules.Manufacturing;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.Interfaces;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Undo.Context;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.Properties;
using ConstraintsManager.UI.ViewModels.Common.GridSource;
using ConstraintsManager.UI.ViewModels.Common.Rules.Common;
using ConstraintsManager.UI.ViewModels.Common.Rules.Electrical.CellPresenters;
using FastWpfGrid;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Manufacturing
{
    internal sealed class BoardOutlineClearanceViewModel : TableStyleBaseRuleViewModel<IBoardOutlineClearanceData, BoardOutlineClearanceItemViewModel>
    {
        public BoardOutlineClearanceViewModel(IBoardOutlineClearanceData ruleData, IRepository repository, IMessenger messenger,
            IUndoManager undoManager, IRuleInfoProvider ruleInfoProvider)
            : base(ruleData, repository, messenger, undoManager, ruleInfoProvider)
        {
            // Rows must exist before the columns are registered and the rows-changed notification
            // is sent, or the grid would be told about an empty table.
            FillClearanceItems();

            this.UpdateTableStructure();
            this.NotifyRowsChanged();
        }

        private void FillClearanceItems()
        {
            // Builds one row per distinct first type, ordered by value. For example, keys (A,B),
            // (A,C) and (B,A) give rows A then B.
            foreach (ObjectClearanceType fromKey in RuleData.ClearanceByObjectTypeMatrix
                         .Select(keyValuePair => keyValuePair.Key.ClearanceType1).Distinct().OrderBy(objectClearanceType => objectClearanceType))
            {
                // Collects every entry whose first type is fromKey, keyed by its second type. A
                // repeated second type under the same first type would make ToDictionary throw.
                var dictionaryByKey = RuleData.ClearanceByObjectTypeMatrix
                    .Where(pair => pair.Key.ClearanceType1 == fromKey).ToDictionary(pair => pair.Key.ClearanceType2, x => x.Value);

                var clearanceItem = new BoardOutlineClearanceItemViewModel(this, RuleData, fromKey, dictionaryByKey, Repository, UndoManager);
                // This subscription must be removed in ClearClearanceItems, or discarded rows
                // would keep raising the minimum notifications.
                clearanceItem.PropertyChanged += OnClearanceItemValueChanged;
                Items.Add(clearanceItem);
            }
        }

        /// <summary>
        /// Unsubscribes each row before emptying Items, so rows dropped during an undo rebuild stop
        /// calling OnClearanceItemValueChanged.
        /// </summary>
        private void ClearClearanceItems()
        {
            foreach (BoardOutlineClearanceItemViewModel item in Items)
            {
                item.PropertyChanged -= OnClearanceItemValueChanged;
            }

            Items.Clear();
        }

        private void OnClearanceItemValueChanged(object sender, PropertyChangedEventArgs e)
        {
            // Skipped while UpdateView or a batch edit is running, so refreshing many rows does
            // not send three notifications per row.
            if(this.IsUpdateSuspended)
                return;

            OnPropertyChanged(nameof(MinimumValue));
            OnPropertyChanged(nameof(MinimumFrom));
            OnPropertyChanged(nameof(MinimumTo));
        }

        private void UpdateTableStructure()
        {
            // Clearing first keeps repeated calls from registering duplicate columns.
            Columns.Clear();

            // Column 0 is the name column. GetCell recognises it by FieldName, and
            // frozenColumnsSet keeps it frozen.
            this.RegisterReadOnlyColumn<BoardOutlineClearanceItemViewModel>(model => model.Name, Properties.Resources.ViewModel_Rule_Name, width: 150);
            this.RegisterTextColumn<BoardOutlineClearanceItemViewModel, LengthValue>(model => model.Arc, Properties.Resources.ViewModel_Clearances_Table_Arc,
                width: 140);

            this.RegisterTextColumn<BoardOutlineClearanceItemViewModel, LengthValue>(model =>model.Track, Properties.Resources.ViewModel_Clearances_Table_Track,
                width: 140);

            this.RegisterTextColumn<BoardOutlineClearanceItemViewModel, LengthValue>(model =>model.SmdPad, Properties.Resources.ViewModel_Clearances_Table_SMDPad,
                width: 140);

            this.RegisterTextColumn<BoardOutlineClearanceItemViewModel, LengthValue>(model =>model.THPad, Properties.Resources.ViewModel_Clearances_Table_THPad,
                width: 140);

            this.RegisterTextColumn<BoardOutlineClearanceItemViewModel, LengthValue>(model =>model.Via, Properties.Resources.ViewModel_Clearances_Table_Via,
                width: 140);

            this.RegisterTextColumn<BoardOutlineClearanceItemViewModel, LengthValue>(model =>model.Fill, Properties.Resources.ViewModel_Clearances_Table_Fill,
                width: 140);

            this.RegisterTextColumn<BoardOutlineClearanceItemViewModel, LengthValue>(model =>model.Poly, Properties.Resources.ViewModel_Clearances_Table_Poly,
                width: 140);

            this.RegisterTextColumn<BoardOutlineClearanceItemViewModel, LengthValue>(model =>model.Region, Properties.Resources.ViewModel_Clearances_Table_Region,
                width: 140);

            this.RegisterTextColumn<BoardOutlineClearanceItemViewModel, LengthValue>(model =>model.Text, Properties.Resources.ViewModel_Clearances_Table_Text,
                width: 140);
        }

        /// <summary>
        /// Returns the cached cell if one exists. Otherwise it builds a primitive-type cell for the
        /// name column, or a value cell bound to the row and column view models for any other
        /// column, and caches it. For example, row 2, column 3 is stored under (2,3) until
        /// NotifyItemsUpdated clears Cells.
        /// </summary>
        public override IFastGridCell GetCell(IFastGridView grid, int row, int column)
        {
            var cellAddress = new Tuple<int, int>(row, column);
            if (Cells.ContainsKey(cellAddress))
                return Cells[cellAddress];

            var clearanceItem = (BoardOutlineClearanceItemViewModel)Items[row];
            var columnViewModel = Columns[column];

            if (columnViewModel.FieldName == nameof(clearanceItem.Name))
            {
                var cellViewModel = new ClearancePrimitiveTypeValueCellViewModel(clearanceItem);
                Cells.Add(cellAddress, cellViewModel);

                return cellViewModel;
            }
            else
            {
                var cellViewModel = new ClearanceValueGridCellViewModel<BoardOutlineClearanceItemViewModel>(clearanceItem, columnViewModel);
                Cells.Add(cellAddress, cellViewModel);

                return cellViewModel;
            }
        }

        public string MinimumValue
        {
            get
            {
                // Combines the smallest and largest matrix minimums into one range string through
                // RuleFormatterHelper.
                return RuleFormatterHelper.GetRangeValue(this.MinimumFrom, this.MinimumTo);
            }
            set
            {
                // The edit runs as an undoable transaction. Text that LengthValue cannot parse
                // leaves the data unchanged, but the notifications below still fire so the view
                // re-reads the stored values.
                ExecuteInTransaction(value, Resources.UndoCmdDesc_Manufacturing_BoardOutlineClearanceMinimum, () =>
                {
                    if (Melnotro.Data.Dimensional.LengthValue.TryParse(value, out var lengthValue))
                        Repository.Rules.BoardOutlineClearanceSetMinimum(RuleData, lengthValue);

                    OnPropertyChanged();
                    this.NotifyItemsUpdated();
                }, nameof(MinimumValue));
            }
        }

        public LengthValue? Minimum
        {
            get
            {
                return RuleData.Minimum;
            }
            set
            {
                ExecuteInTransaction(value, Resources.UndoCmdDesc_Manufacturing_BoardOutlineClearanceMinimum, () =>
                {
                    // A null value passes through SetValue, but the repository is only called when
                    // a length is present.
                    SetValue(value, (data, lengthValue) =>
                    {
                        if (lengthValue != null)
                            Repository.Rules.BoardOutlineClearanceSetMinimum(data, lengthValue.Value);
                    });
                }, nameof(Minimum));
            }
        }

        public LengthValue MinimumFrom
        {
            get
            {
                // Scans every matrix entry's Minimum. For example, minimums of 0.1mm, 0.25mm and
                // 0.2mm give MinimumFrom 0.1mm and MinimumTo 0.25mm.
                return RuleData.ClearanceByObjectTypeMatrix.Min(keyValuePair => keyValuePair.Value.Minimum);
            }
        }

        public LengthValue MinimumTo
        {
            get
            {
                return RuleData.ClearanceByObjectTypeMatrix.Max(keyValuePair => keyValuePair.Value.Minimum);
            }
        }

        public override void UpdateView()
        {
            // Suspends row-driven notifications while every row is refreshed and the base view
            // updates.
            IsUpdateSuspended = true;

            try
            {
                foreach (BoardOutlineClearanceItemViewModel item in Items)
                {
                    item.RaisePropertyChanged(string.Empty);
                }

                base.UpdateView();
            }
            finally
            {
                // Runs in finally so the flag is cleared and the rows-changed notification is sent
                // even if refreshing throws.
                IsUpdateSuspended = false;
                NotifyRowsChanged();
            }
        }

        /// <summary>
        /// Refreshes each row, notifies Items and MinimumValue, and then empties the cell cache.
        /// The following refresh therefore makes GetCell build new cells from the current data.
        /// </summary>
        public void NotifyItemsUpdated()
        {
            foreach (var item in Items)
            {
                item.NotifyPropertiesUpdated();
            }

            OnPropertyChanged(nameof(Items));
            OnPropertyChanged(nameof(MinimumValue));

            Cells.Clear();
            NotifyRefresh();
        }

        /// <summary>
        /// Holds only column 0, the name column. The same set instance is returned on every call.
        /// </summary>
        private readonly HashSet<int> frozenColumnsSet = new HashSet<int> { 0 };

        public override HashSet<int> GetFrozenColumns(IFastGridView view)
        {
            return frozenColumnsSet;
        }

        public override void BeginBatchUpdate(
            IReadOnlyList<IFastGridCellAddress> selectedCells)
        {
            base.BeginBatchUpdate(selectedCells);

            // Set after the base call, so row changes made during the batch do not notify the
            // minimums one by one.
            this.IsUpdateSuspended = true;
        }

        public override void EndBatchUpdate(
            IReadOnlyList<IFastGridCellAddress> selectedCells)
        {
            // The flag must be cleared before calling the handler, or the handler would return
            // early and the view would miss the batch's effect on the minimums.
            this.IsUpdateSuspended = false;

            this.OnClearanceItemValueChanged(this, new PropertyChangedEventArgs(nameof(MinimumValue)));

            base.EndBatchUpdate(selectedCells);
        }

        public override void RefreshViewForUndo()
        {
            // Undo may change which matrix entries exist, so the rows are discarded and rebuilt
            // from RuleData rather than refreshed in place.
            ClearClearanceItems();
            FillClearanceItems();

            foreach (BoardOutlineClearanceItemViewModel item in Items)
            {
                item.NotifyPropertiesUpdated();
            }

            NotifyItemsUpdated();
        }

        protected override ModificationContext GetBatchModificationContext()
        {
            // Groups multi-cell edits under one undo description, scoped to the
            // BoardOutlineClearance data domain.
            return MultiUnscopedRuleModificationContext.Create(Resources.UndoCmdDesc_MultiEdition_BoardOutlineClearance, DataDomain.BoardOutlineClearance);
        }
    }
}
