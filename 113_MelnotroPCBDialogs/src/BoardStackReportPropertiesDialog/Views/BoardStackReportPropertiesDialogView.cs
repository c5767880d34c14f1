using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Melnotro.PCB.Dialogs.BoardStackReportPropertiesDialog.ViewModels;

namespace Melnotro.PCB.Dialogs.BoardStackReportPropertiesDialog.Views
{
    /// <summary>
    /// The board stack report's properties dialog: the report's columns (name and shown), moved up
    /// and down, and the units; Apply closes it with true (the changes are already in the
    /// repository), Cancel with false.
    /// </summary>
    public class BoardStackReportPropertiesDialogView : Controls.Wpf.Window
    {
        public BoardStackReportPropertiesDialogView(BoardStackReportPropertiesDialogViewModel viewModel)
        {
            DataContext = viewModel;
            Title = "Board Stack Report Properties";
            Width = 420;
            Height = 480;
            var rows = new ListBox { DisplayMemberPath = "Name" };
            rows.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(nameof(viewModel.TreeViewData)));
            rows.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, new Binding(nameof(viewModel.SelectedItem)));
            var apply = new Button { Content = "Apply", IsDefault = true, MinWidth = 75, Margin = new Thickness(0, 8, 8, 0), Command = viewModel.ApplyCommand };
            apply.Click += (sender, e) => DialogResult = true;
            var buttons = new StackPanel
            {
                Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right,
                Children =
                {
                    new Button { Content = "Up", MinWidth = 50, Margin = new Thickness(0, 8, 8, 0), Command = viewModel.MoveUpCommand },
                    new Button { Content = "Down", MinWidth = 50, Margin = new Thickness(0, 8, 8, 0), Command = viewModel.MoveDownCommand },
                    new Button { Content = "Units", MinWidth = 50, Margin = new Thickness(0, 8, 8, 0), Command = viewModel.SwitchUnitsCommand },
                    apply,
                    new Button { Content = "Cancel", IsCancel = true, MinWidth = 75, Margin = new Thickness(0, 8, 0, 0), Command = viewModel.CancelCommand },
                }
            };
            DockPanel.SetDock(buttons, Dock.Bottom);
            Content = new DockPanel { Margin = new Thickness(8), Children = { buttons, rows } };
        }
    }
}
