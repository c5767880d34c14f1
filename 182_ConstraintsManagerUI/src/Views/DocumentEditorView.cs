using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using ConstraintsManager.Contracts.Views;

namespace ConstraintsManager.UI;

/// <summary>
/// The constraints editor's main view: one tab per domain view model of the main view model
/// (its Items, titled by their Title), the selected tab bound to its CurrentItem. The main view
/// model is the view's DataContext; it loads its data when the view is shown and unloads it when
/// the view goes.
/// </summary>
public class DocumentEditorView : UserControl
{
    public DocumentEditorView(IMainViewModel viewModel)
    {
        ViewModel = viewModel;
        DataContext = viewModel;

        var tabs = new TabControl { DisplayMemberPath = "Title" };
        tabs.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("Items"));
        tabs.SetBinding(Selector.SelectedItemProperty, new Binding("CurrentItem") { Mode = BindingMode.TwoWay });
        Content = tabs;
        Tabs = tabs;

        Loaded += (_, _) => ViewModel?.LoadData();
        Unloaded += (_, _) => ViewModel?.UnloadData();
    }

    public IMainViewModel ViewModel { get; }

    /// <summary>The domain tabs.</summary>
    public TabControl Tabs { get; }
}
