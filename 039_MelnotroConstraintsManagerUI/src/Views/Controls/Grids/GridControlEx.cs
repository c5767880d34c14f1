/*
 * Extends the application grid with bands built from a bound source and a template, and exposes
 * cell selection through dependency properties. Selection changes become SelectedCells, which
 * holds the cell values or, when any are IDisplayValue, their rules. Setting
 * StartUpdateSelectedCell writes its value into the selected editable cells. Setting
 * RefreshUpdatedSelectedCell recomputes SelectedCells and queues a refresh of the rows. Loss of
 * keyboard focus is routed to the focused-changed handler while CommitEditingByLostFocus is on,
 * and the constructor turns it on.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using DevExpress.Xpf.Grid;
using Melnotro.Controls.Wpf;
using Melnotro.ConstraintsManager.UI.Views.Contracts.Grids;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.ConstraintsManager.UI.Models.Rules;

namespace Melnotro.ConstraintsManager.UI.Views.Controls.Grids
{
    // GridControlEx is replacement custom grid class with
    // custom banded header panel column and Selected Cell properties,
    // uncommitted editing after click outside editor
    public class GridControlEx : Melnotro.Controls.Wpf.Grid, IFixedRow
    {
        static GridControlEx()
        {
            // Attaches a change callback to the inherited BandsSource property, so a new source
            // rebuilds Bands.
            DataControlBase.BandsSourceProperty.AddOwner(typeof(GridControlEx), new PropertyMetadata(null,
                OnBandedSourcePropertyChanged));
        }

        public static readonly DependencyProperty BandTemplateProperty = DependencyProperty.Register(
            nameof(BandTemplate),
            typeof(DataTemplate),
            typeof(GridControlEx),
            new PropertyMetadata(null));

        public static readonly DependencyProperty SelectedCellsProperty = DependencyProperty.Register(
            nameof(SelectedCells), typeof(IEnumerable), typeof(GridControlEx), new PropertyMetadata(null));

        /// <summary>
        /// Works as a trigger: the callback writes the new value into the selected cells, and
        /// setting the same value again raises no change, so nothing is written.
        /// </summary>
        public static readonly DependencyProperty StartUpdateSelectedCellProperty = DependencyProperty.Register(
            nameof(StartUpdateSelectedCell),
            typeof(object), typeof(GridControlEx),
            new PropertyMetadata(null, OnIsStartUpdateSelectedCellPropertyChanged));

        public static readonly DependencyProperty RefreshUpdatedSelectedCellProperty = DependencyProperty.Register(
            nameof(RefreshUpdatedSelectedCell),
            typeof(object), typeof(GridControlEx),
            new PropertyMetadata(null, OnRefreshUpdatedSelectedCellPropertyChanged));

        public GridControlEx()
        {
            SelectionChanged += OnSelectionChangedImpl;
            CommitEditingByLostFocus = true;
        }

        public object RefreshUpdatedSelectedCell
        {
            get => GetValue(RefreshUpdatedSelectedCellProperty);
            set => SetValue(RefreshUpdatedSelectedCellProperty, value);
        }

        public object StartUpdateSelectedCell
        {
            get => GetValue(StartUpdateSelectedCellProperty);
            set => SetValue(StartUpdateSelectedCellProperty, value);
        }

        public IEnumerable SelectedCells
        {
            get => (IEnumerable)GetValue(SelectedCellsProperty);
            set => SetValue(SelectedCellsProperty, value);
        }

        public DataTemplate BandTemplate
        {
            get => (DataTemplate)GetValue(BandTemplateProperty);
            set => SetValue(BandTemplateProperty, value);
        }

        private static void OnIsStartUpdateSelectedCellPropertyChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            if (d is GridControlEx control)
            {
                control.UpdateSelectedCells(e.NewValue);
            }
        }

        private static void OnBandedSourcePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((GridControlEx)d).OnBandedSourceChanged(e);
        }

        private static void OnRefreshUpdatedSelectedCellPropertyChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            if (d is GridControlEx control)
            {
                control.SelectionChangedImpl();
                // SelectedCells is recomputed at once, while the row refresh is queued on the
                // dispatcher to run after the current work.
                control?.Dispatcher?.BeginInvoke(() => { control.RefreshAllRow(); });
            }
        }

        private void OnSelectionChangedImpl(object sender, GridSelectionChangedEventArgs e)
        {
            SelectionChangedImpl();
        }

        private void SelectionChangedImpl()
        {
            if (!IsActiveDefaultCell)
            {
                // Collects the value of each selected cell, and when View is not a TableView the
                // result is null and SelectedCells becomes null. If any value is an IDisplayValue,
                // only those values are kept and each is replaced by its Rule.
                var item = (View as TableView)?.GetSelectedCells().Select(x => GetCellValue(x.RowHandle, x.Column))
                    .ToArray();
                if (item != null && item.Any(item => item is IDisplayValue))
                {
                    SelectedCells = item.OfType<IDisplayValue>().Select(x => x.Rule).ToArray();
                }
                else
                {
                    SelectedCells = item;
                }
            }
        }

        public void UpdateSelectedCells(object value)
        {
            if (View != null && View is TableView)
            {
                foreach (var cell in (View as TableView)?.GetSelectedCells())
                {
                    // Read-only columns are skipped, and every other selected cell receives the
                    // same value.
                    if (cell.Column.ReadOnly) continue;
                    SetCellValue(cell.RowHandle, cell.Column, value);
                }
            }
        }

        private void OnBandedSourceChanged(DependencyPropertyChangedEventArgs e)
        {
            // A null source leaves the current bands in place.
            if (BandsSource == null)
            {
                return;
            }

            // Updates are batched, and the finally block ends them even if a band fails to load,
            // so the grid is not left mid-update.
            BeginDataUpdate();
            Bands.BeginUpdate();
            try
            {
                Bands.Clear();
                foreach (var band in BandsSource)
                {
                    // Each source item gets a fresh band from the template, whose root must be a
                    // ContentControl holding a GridControlBand, and items whose template gives
                    // anything else are skipped. Content is cleared so the band is detached from
                    // its container before it is added, and the item becomes the band's
                    // DataContext.
                    if (BandTemplate.LoadContent() is not ContentControl bandContainer) continue;
                    var loadBand = bandContainer.Content as GridControlBand;
                    bandContainer.Content = null;
                    if (loadBand == null) continue;
                    loadBand.DataContext = band;
                    Bands.Add(loadBand);
                }
            }
            finally
            {
                Bands.EndUpdate();
                EndDataUpdate();
            }
        }

        public void RefreshFocusedRow()
        {
            RefreshRow(View.FocusedRowHandle);
        }

        public void RefreshAllRow()
        {
            // Treats each number from 0 up to, but not including, VisibleRowCount as a row handle.
            for (var i = 0; i < VisibleRowCount; i++)
            {
                RefreshRow(i);
            }
        }

        public void FixedRowSelectionChanged(IEnumerable cells)
        {
            // Sets SelectedCells straight from the caller, without the value-to-rule mapping in
            // SelectionChangedImpl.
            SelectedCells = cells;
        }

        protected override void OnIsKeyboardFocusWithinChanged(DependencyPropertyChangedEventArgs e)
        {
            // With the flag off, the focus-within change is not passed on at all.
            if (CommitEditingByLostFocus)
                this.OnIsKeyboardFocusedChanged(e);
        }

        public bool CommitEditingByLostFocus { get; set; }
        public bool IsActiveDefaultCell { get; set; }

        // ChangeSelectionState blocked selected new cell when active editor cell value in another cell,
        // start editor new cell with priority
        public void ChangeSelectionState(bool stopSelection)
        {
            var selectCells = ((View as TableViewEx)!).GetSelectedCells();
            // When several cells are selected, the selection collapses to the cell in a focused
            // column, or to nothing if no column is focused, before the view applies
            // stopSelection.
            if (selectCells.Count > 1)
            {
                var focusedCell = selectCells.FirstOrDefault(c => c.Column.IsFocused);
                View.DataControl.UnselectAll();
                if (focusedCell != null)
                {
                    (View as TableViewEx)!.SelectCell(focusedCell.RowHandle, focusedCell.Column as GridColumn);
                }
            }

            (View as TableViewEx)?.ChangeSelectionState(stopSelection);
        }

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                // Any exception from the base mouse handling is caught and discarded here.
                base.OnPreviewMouseLeftButtonDown(e);
            }
            catch (Exception)
            {
            }
        }
    }
}
