/*
 * Keeps two grids in step: horizontal scrolling and column widths in one are copied to the other,
 * with columns matched by FieldName. A master and a detail grid are registered separately and can
 * come in either order. Width changes go both ways through two handler pairs that share the
 * isWidthChanging flag, so a copied width is not copied back. The detail scroll viewer can be
 * looked up late, on the first master scroll after RegisterDetail. The UnRegister methods detach
 * these handlers and clear the stored grid.
 */
using DevExpress.Xpf.Themes.Melnotro.Classes;
using System.Windows.Controls;
using Melnotro.Controls.Wpf;
using DevExpress.Xpf.Core;
using Grid = Melnotro.Controls.Wpf.Grid;

namespace Melnotro.VariantManager.UI.Infrastructure.View;

using DevExpress.Xpf.Grid;
using System;
using System.ComponentModel;
using System.Linq;
using ScrollViewer = System.Windows.Controls.ScrollViewer;

public class MasterDetailSynchronizer
{
    private Grid masterGrid;
    private Grid detailGrid;
    private ScrollViewer masterScrollViewer;
    private ScrollViewer detailScrollViewer;
    /// <summary>
    /// Set only while one grid's width is being written to the other, so the change this causes on
    /// the other side is ignored.
    /// </summary>
    private bool isWidthChanging;

    public void RegisterMaster(Grid grid)
    {
        // If the grid's visual tree has no GridScrollViewer yet, the method returns and nothing is
        // registered, not even the column width handlers.
        var masterScroll = grid.FindVisualChildren<GridScrollViewer>().FirstOrDefault();
        if (masterScroll == null) return;

        masterGrid = grid;
        masterScrollViewer = masterScroll;
        masterScrollViewer.ScrollChanged += OnMasterScrollChanged;
        RegisterMasterColumnChanges();
    }

    private void OnMasterScrollChanged(object sender, ScrollChangedEventArgs e)
    {
        // RegisterDetail may have run before the detail grid had a scroll viewer. The lookup is
        // retried on each master scroll until it succeeds. After that the field is set, so the
        // handler is attached only once.
        if (detailScrollViewer == null && detailGrid != null)
        {
            detailScrollViewer = detailGrid.FindVisualChildren<GridScrollViewer>().FirstOrDefault();
            if (detailScrollViewer != null)
            {
                detailScrollViewer.ScrollChanged += OnDetailScrollChanged;
            }
        }

        // Copying the offset makes the detail grid raise its own ScrollChanged, and its handler
        // writes the same offset back to the master.
        detailScrollViewer?.ScrollToHorizontalOffset(masterScrollViewer.HorizontalOffset);
    }

    private void OnDetailScrollChanged(object sender, ScrollChangedEventArgs e)
    {
        masterScrollViewer?.ScrollToHorizontalOffset(detailScrollViewer.HorizontalOffset);
    }

    private void RegisterMasterColumnChanges()
    {
        // Only columns that exist right now get a handler. Columns added later are not kept in
        // step.
        foreach (var column in masterGrid.Columns)
        {
            DependencyPropertyDescriptor
                .FromProperty(GridColumn.ActualWidthProperty, typeof(GridColumn))
                .AddValueChanged(column, OnMasterActualWidthChanged);
        }
    }

    private void OnMasterActualWidthChanged(object sender, EventArgs e)
    {
        if (isWidthChanging) return;

        var column = (GridColumn)sender;
        // A null detailGrid, or no detail column with the same FieldName, leaves the width
        // unchanged.
        var detailColumn = detailGrid?.Columns.FirstOrDefault(x => x.FieldName == column.FieldName);

        if (detailColumn != null)
        {
            // Writing Width changes the detail column's ActualWidth, which calls
            // OnDetailActualWidthChanged. The flag makes that call return instead of writing back
            // to the master. The finally block clears the flag even if the write throws.
            isWidthChanging = true;
            try
            {
                // For example, if the master column becomes 120 wide, the detail column's Width is
                // set to 120.
                detailColumn.Width = column.ActualWidth;
            }
            finally
            {
                isWidthChanging = false;
            }
        }
    }

    public void RegisterDetail(Grid grid)
    {
        detailGrid = grid;
        // This is null if the detail grid is not loaded yet. In that case OnMasterScrollChanged
        // finds it and subscribes later.
        detailScrollViewer = grid.FindVisualChildren<GridScrollViewer>().FirstOrDefault();
        if (detailScrollViewer != null)
        {
            detailScrollViewer.ScrollChanged += OnDetailScrollChanged;
        }
        RegisterColumnDetailChanges();
    }

    private void RegisterColumnDetailChanges()
    {
        foreach (var column in detailGrid.Columns)
        {
            DependencyPropertyDescriptor
                .FromProperty(GridColumn.ActualWidthProperty, typeof(GridColumn))
                .AddValueChanged(column, OnDetailActualWidthChanged);
        }
    }

    private void OnDetailActualWidthChanged(object sender, EventArgs e)
    {
        if (isWidthChanging) return;

        var column = (GridColumn)sender;
        // This mirrors the master handler, and a null masterGrid means nothing happens.
        var masterColumn = masterGrid?.Columns.FirstOrDefault(x => x.FieldName == column.FieldName);

        if (masterColumn != null)
        {
            // This blocks the master's ActualWidth change that the write below causes, so it is
            // not copied back to the detail.
            isWidthChanging = true;
            try
            {
                masterColumn.Width = column.ActualWidth;
            }
            finally
            {
                isWidthChanging = false;
            }
        }
    }

    public void UnRegisterMaster(Grid grid)
    {
        if (masterScrollViewer != null)
        {
            masterScrollViewer.ScrollChanged -= OnMasterScrollChanged;
        }

        // Nothing to detach if the master was never registered, because masterGrid is still null then.
        if (masterGrid != null)
        {
            foreach (var column in masterGrid.Columns)
            {
                DependencyPropertyDescriptor
                    .FromProperty(GridColumn.ActualWidthProperty, typeof(GridColumn))
                    .RemoveValueChanged(column, OnMasterActualWidthChanged);
            }
        }
        // Setting masterGrid to null makes later detail width changes find no master column.
        this.masterGrid = null;
    }

    public void UnRegisterDetail(Grid grid)
    {
        if (detailScrollViewer != null)
        {
            detailScrollViewer.ScrollChanged -= OnDetailScrollChanged;
        }
        // Width handlers on detail columns are detached as well.
        if (detailGrid != null)
        {
            foreach (var column in detailGrid.Columns)
            {
                DependencyPropertyDescriptor
                    .FromProperty(GridColumn.ActualWidthProperty, typeof(GridColumn))
                    .RemoveValueChanged(column, OnDetailActualWidthChanged);
            }
        }
        // Setting detailGrid to null makes later master width changes, and the delayed scroll
        // viewer lookup, skip the detail.
        detailGrid = null;
    }
}
