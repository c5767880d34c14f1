/*
 * Code-behind for the parameters view. While the header splitter is dragged, it copies the
 * header's column widths to every loaded parameter row. Rows register on load and drop out on
 * unload, so the list holds only rows that are currently in the tree.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Melnotro.Edp.Search.Common.View.ViewModels.Parameters;

namespace Melnotro.Edp.Search.Common.View.Views;

/// <summary>
/// Provides Parameters.xaml UI.
/// </summary>
public partial class Parameters
{
    private readonly List<Grid> parameterContainers = new();

    /// <summary>
    /// Gets the main VM.
    /// </summary>
    public ParametersViewModel Model => DataContext as ParametersViewModel;

    /// <summary>
    /// Initializes a new instance of the <see cref="Parameters"/> class.
    /// </summary>
    public Parameters()
    {
        this.InitializeComponent();
    }

    private void ContextMenu_OnOpened(object sender, RoutedEventArgs e)
    {
        // This only refreshes export state; the menu still opens whether or not export is enabled.
        Model?.ExportOperation?.RefreshState();
    }

    private void Splitter_OnDragDelta(object sender, DragDeltaEventArgs e)
    {
        // The splitter's parent grid is the header, and its column widths are the source.
        Grid headerContainer = (sender as GridSplitter)?.Parent as Grid;

        // The health section copies the widths too, but only while it is visible.
        if (ComponentHealthInfoGrid.Visibility == Visibility.Visible)
        {
            ComponentHealthLabelColumn.Width = headerContainer.ColumnDefinitions[0].Width;
            ComponentHealthContentColumn.Width = headerContainer.ColumnDefinitions[2].Width;
        }

        foreach (Grid parameterContainer in parameterContainers)
        {
            // Only columns 0 and 2 are copied from the header; any other column keeps its own
            // width.
            parameterContainer.ColumnDefinitions[0].Width = headerContainer.ColumnDefinitions[0].Width;
            parameterContainer.ColumnDefinitions[2].Width = headerContainer.ColumnDefinitions[2].Width;
        }
    }

    private void ParameterContainer_OnLoaded(object sender, RoutedEventArgs e)
    {
        parameterContainers.Add(sender as Grid);
    }

    private void ParameterContainer_OnUnloaded(object sender, RoutedEventArgs e)
    {
        parameterContainers.Remove(sender as Grid);
    }
}
