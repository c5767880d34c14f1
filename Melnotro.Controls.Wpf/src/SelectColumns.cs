/*
 * Shows a column chooser over a SelectColumnsViewModel and puts the columns back as they were when
 * the dialog is not accepted. ShowDialog folds its two decorator parameters and the Apply flag
 * into ShowCore. ShowCore snapshots the view model, builds the view and shows it through
 * DialogContentPresenter. The check boxes bind two-way to the columns, so every click changes the
 * view model while the dialog is open.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Melnotro.Controls.Wpf.Dialogs;
using Melnotro.Controls.Wpf.Extensions;

namespace Melnotro.Controls.Wpf
{
    /// <summary>
    /// The column chooser dialog: a list of the columns with a check box each, and Up/Down buttons
    /// when the view model allows reordering. Cancelling restores the order and visibility the
    /// columns had when it opened.
    /// </summary>
    public static partial class SelectColumns
    {
        /// <summary>
        /// Shows the chooser with the help topic of <paramref name="helpWindow"/> (or, by its other
        /// name, <paramref name="decorateWindow"/>). With <paramref name="valueCount"/> it also shows
        /// how many columns are visible; with <paramref name="applyDialogAction"/> the accepting
        /// button reads Apply.
        /// </summary>
        public static bool ShowDialog(SelectColumnsViewModel viewModel, HelpWindowDecorator helpWindow = null,
            bool valueCount = false, HelpWindowDecorator decorateWindow = null, bool applyDialogAction = false)
        {
            // When both decorators are given, helpWindow wins; decorateWindow is used only when
            // helpWindow is null.
            return ShowCore(viewModel, helpWindow ?? decorateWindow, valueCount, applyDialogAction ? "Apply" : "OK");
        }

        private static bool ShowCore(SelectColumnsViewModel viewModel, HelpWindowDecorator helpWindow, bool valueCount, string okText)
        {
            // The snapshot must come before the view is built, because the two-way bindings write
            // to the columns as soon as the user clicks. The restore action clears ColumnsSource
            // and refills it in the saved order with the saved visibility.
            var restore = viewModel.Snapshot();
            var accepted = DialogContentPresenter.Show(BuildView(viewModel, valueCount), "Select Columns",
                width: 320, height: 420, helpWindow: helpWindow, okButtonText: okText, isOkButtonDefault: true);
            if (!accepted)
                restore();
            return accepted;
        }

        private static FrameworkElement BuildView(SelectColumnsViewModel viewModel, bool valueCount)
        {
            // Each list item gets this template: its text comes from DisplayName, its tick is
            // written back to IsVisible, and its tooltip is ExtraDetails.
            var check = new FrameworkElementFactory(typeof(System.Windows.Controls.CheckBox));
            check.SetBinding(ContentControl.ContentProperty, new Binding(nameof(ColumnDisplayViewModel.DisplayName)));
            check.SetBinding(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, new Binding(nameof(ColumnDisplayViewModel.IsVisible)) { Mode = BindingMode.TwoWay });
            check.SetBinding(FrameworkElement.ToolTipProperty, new Binding(nameof(ColumnDisplayViewModel.ExtraDetails)));

            var list = new System.Windows.Controls.ListBox
            {
                ItemsSource = viewModel.ColumnsSource,
                ItemTemplate = new DataTemplate { VisualTree = check },
                Margin = new Thickness(8),
            };

            var root = new DockPanel();
            var count = new System.Windows.Controls.TextBlock { Margin = new Thickness(8, 8, 8, 0) };
            // For example, with 3 of 5 columns ticked the text reads "3 of 5 columns visible".
            void UpdateCount() => count.Text = $"{viewModel.VisibleCount} of {viewModel.ColumnsSource.Count} columns visible";
            if (valueCount)
            {
                // Any property change of any column recounts, so ticking a box updates the text at
                // once.
                foreach (var column in viewModel.ColumnsSource)
                    column.PropertyChanged += (s, e) => UpdateCount();
                UpdateCount();
                DockPanel.SetDock(count, Dock.Top);
                root.Children.Add(count);
            }

            // Without reordering there are no buttons, and Move would refuse anyway because it
            // checks IsReorderAllowed itself.
            if (viewModel.IsReorderAllowed)
            {
                var up = new System.Windows.Controls.Button { Content = "Up", Margin = new Thickness(0, 8, 8, 4), MinWidth = 60 };
                var down = new System.Windows.Controls.Button { Content = "Down", Margin = new Thickness(0, 0, 8, 4), MinWidth = 60 };
                up.Click += (s, e) => MoveSelected(viewModel, list, -1);
                down.Click += (s, e) => MoveSelected(viewModel, list, +1);
                var buttons = new StackPanel();
                buttons.Children.Add(up);
                buttons.Children.Add(down);
                DockPanel.SetDock(buttons, Dock.Right);
                root.Children.Add(buttons);
            }

            // The list is added last because a DockPanel's last child fills the space left by the
            // docked count and buttons.
            root.Children.Add(list);
            return root;
        }

        private static void MoveSelected(SelectColumnsViewModel viewModel, System.Windows.Controls.ListBox list, int delta)
        {
            // Move returns false when the column is already at an end (the target is clamped), is
            // not in the list, or reordering is off. Otherwise the column is selected again so
            // that repeated clicks keep moving the same column.
            if (list.SelectedItem is ColumnDisplayViewModel column && viewModel.Move(column, delta))
                list.SelectedItem = column;
        }
    }
}
