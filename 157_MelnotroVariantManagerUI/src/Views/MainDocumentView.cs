/*
 * Shows the main view model's content views as tabs titled by each view's Title, with the selected
 * tab two-way bound to the current view, and starts the model's load when the control is first
 * shown.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Melnotro.VariantManager.UI.ViewModels;

namespace Melnotro.VariantManager.UI.Views;

/// <summary>
/// The variant manager document's view: its content views as tabs (the current one selected),
/// loaded once the view is shown.
/// </summary>
public class MainDocumentView : UserControl
{
    private readonly IMainViewModel viewModel;

    public MainDocumentView(IMainViewModel viewModel)
    {
        this.viewModel = viewModel;
        DataContext = viewModel;
        var tabs = new TabControl { DisplayMemberPath = "Title" };
        tabs.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(nameof(IMainViewModel.Views)));
        tabs.SetBinding(Selector.SelectedItemProperty, new Binding(nameof(IMainViewModel.CurrentView)) { Mode = BindingMode.TwoWay });
        Content = tabs;
        Loaded += OnLoaded;
    }

    public void UnloadData()
    {
        // Detached before unloading, so that a later Loaded event cannot start a fresh load on a
        // model that has been unloaded.
        Loaded -= OnLoaded;
        viewModel?.UnloadData();
    }

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
        // Loaded can fire again when the view re-enters the visual tree; this check skips the load
        // when the model already reports itself loaded.
        if (viewModel is { IsLoaded: false })
        {
            viewModel.LoadData();
        }
    }
}
