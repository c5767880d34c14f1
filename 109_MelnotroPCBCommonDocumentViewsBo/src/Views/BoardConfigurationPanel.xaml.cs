/*
 * A panel that shows the board configuration view model once its window has loaded. The view model
 * is stored at construction but only becomes the DataContext in Window_Loaded, after
 * LoadTabControlsTabItems has run on the sender. A bring-into-view handler stops automatic
 * scrolling in the expanders panel. A helper expands every Expander found below a given element.
 */
using System.Windows;
using System.Windows.Controls;
using Melnotro.Controls.Wpf;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Views;

public partial class BoardConfigurationPanel : PcbCommonPanelBase
{
    private BoardConfigurationViewModel viewModel;

    public BoardConfigurationPanel(BoardConfigurationViewModel viewModel)
    {
        this.viewModel = viewModel;
        InitializeComponent();
    }

    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
        LoadTabControlsTabItems((DependencyObject)sender);
        DataContext = viewModel;
    }

    private void ExpandersPanel_RequestBringIntoView(object sender, RequestBringIntoViewEventArgs e)
    {
        // Marking the request handled keeps it from reaching an enclosing ScrollViewer, so a child
        // taking focus does not scroll the panel.
        e.Handled = true;
    }

    private void LoadExpanders(DependencyObject dependencyObject)
    {
        var expanders = dependencyObject.FindVisualChildren<System.Windows.Controls.Expander>();
        foreach (var expander in expanders)
        {
            expander.IsExpanded = true;
            // Forces layout at once, so each expanded section is measured before the loop moves
            // on.
            expander.UpdateLayout();
        }
    }
}
