using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using VaultExplorer.Common.Wpf.ViewModels;

namespace VaultExplorer.Common.Wpf.Views
{
    /// <summary>The hierarchical delete's progress window (no XAML of it is in the tree): done of total, the failures.</summary>
    public class HierarchicDeleteDialog : Window
    {
        public HierarchicDeleteDialog(HierarchicDeleteViewModel viewModel)
        {
            DataContext = viewModel;
            Title = "Remove Components";
            Width = 400;
            Height = 300;
            var panel = new DockPanel();
            var progress = new ProgressBar { Height = 16 };
            progress.SetBinding(ProgressBar.MaximumProperty, new Binding(nameof(HierarchicDeleteViewModel.Total)));
            progress.SetBinding(ProgressBar.ValueProperty, new Binding(nameof(HierarchicDeleteViewModel.DoneCount)));
            DockPanel.SetDock(progress, Dock.Top);
            var errors = new ListBox();
            errors.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(nameof(HierarchicDeleteViewModel.Errors)));
            panel.Children.Add(progress);
            panel.Children.Add(errors);
            Content = panel;
        }
    }
}
