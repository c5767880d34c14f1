/*
 * Code-behind that sets the view model as DataContext and hands it a reference to this view before
 * the XAML loads, so bindings resolve against it from the start.
 */
using System.Windows;

namespace Plugins.RevisionAspects.BaseDetails.Wpf.ItemLifeCycle;

using System.Windows.Controls;
using VaultExplorer.Common.Wpf.Utils;

/// <summary>
/// Interaction logic for ItemLifeCycleView.xaml
/// </summary>
public partial class ItemLifeCycleView : UserControl
{
    public ItemLifeCycleView(ItemLifeCycleViewModel viewModel)
    {
        DataContext = viewModel;
        viewModel.View = this;

        this.ApplyDialogsTheme();

        InitializeComponent();
    }
}
