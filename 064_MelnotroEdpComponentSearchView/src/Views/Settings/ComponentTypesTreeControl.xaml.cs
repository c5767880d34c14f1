/*
 * Code-behind for a component-type tree laid out in name, template and folder columns. It takes
 * keyboard focus when loaded and focuses a tree item on right-click. When a context menu opens, it
 * disables each submenu parent that has children but none that is both visible and executable. Two
 * splitter drag handlers move width between columns, each first asking CanApplyDelta whether the
 * column that would shrink stays above its MinWidth.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Melnotro.Controls.Wpf.TreeGrid;
using Melnotro.Dxp.Wpf.Extensions;
using Melnotro.Edp.ComponentSearch.Shared;
using Melnotro.Edp.ComponentSearch.View.ViewModels;
using DevExpress.Mvvm.UI.Interactivity;

namespace Melnotro.Edp.ComponentSearch.View.Views.Settings
{
    public partial class ComponentTypesTreeControl : UserControl
    {
        /// <summary>
        /// Defaults to 190; the code-behind never reads it, so any effect comes from bindings.
        /// </summary>
        public static readonly DependencyProperty TemplateColumnWidthProperty =
            DependencyProperty.Register(nameof(TemplateColumnWidth), typeof(double), typeof(ComponentTypesTreeControl),
                new FrameworkPropertyMetadata(190d));

        public double TemplateColumnWidth
        {
            get { return (double)GetValue(TemplateColumnWidthProperty); }
            set { SetValue(TemplateColumnWidthProperty, value); }
        }

        /// <summary>
        /// Same 190 default as the template width.
        /// </summary>
        public static readonly DependencyProperty FolderColumnWidthProperty =
            DependencyProperty.Register(nameof(FolderColumnWidth), typeof(double), typeof(ComponentTypesTreeControl),
                new FrameworkPropertyMetadata(190d));

        public double FolderColumnWidth
        {
            get { return (double)GetValue(FolderColumnWidthProperty); }
            set { SetValue(FolderColumnWidthProperty, value); }
        }

        public ComponentTypesTreeControl()
        {
            InitializeComponent();
            Focusable = true;
            Loaded += (s, e) => Keyboard.Focus(this);
        }

        private void TreeViewItemMouseRightButtonDown(object sender, MouseEventArgs e)
        {
            // Marking the event handled stops it bubbling to enclosing tree items, so only the
            // clicked item takes focus.
            if (sender is TreeViewItem menuItem)
            {
                menuItem.Focus();
                e.Handled = true;
            }
        }

        private void TreeViewItemMenu_OnOpened(object sender, RoutedEventArgs e)
        {
            if (!(sender is ContextMenu contextMenu))
                return;
            foreach (var parentItem in contextMenu.Items)
            {
                if (!(parentItem is MenuItem parentMenuItem))
                    continue;
                // Parents with no children are left with their current enabled state.
                if (!parentMenuItem.Items.IsEmpty)
                {
                    bool anyEnabled = false;
                    foreach (var menuItem in parentMenuItem.Items)
                    {
                        // A child counts only if it is a MenuItem whose command can execute with a
                        // null parameter and which is visible.
                        if (menuItem is MenuItem mi && mi.Command.CanExecute(null) &&
                            mi.Visibility == Visibility.Visible)
                        {
                            anyEnabled = true;
                            break;
                        }
                    }

                    parentMenuItem.IsEnabled = anyEnabled;
                }
            }
        }

        private void TemplateColumnResizerOnDragDelta(object sender, DragDeltaEventArgs e)
        {
            // A leftward drag gives a negative change that widens the template column, e.g. width
            // 190 and change -10 gives 200, allowed only while the name column stays above its
            // MinWidth after losing 10.
            if (Mouse.LeftButton == MouseButtonState.Pressed && CanApplyDelta(NameColumn, TemplateColumn, e.HorizontalChange))
            {
                TemplateColumn.Width = new GridLength(TemplateColumn.ActualWidth - e.HorizontalChange);
            }
        }

        private void FolderColumnResizerOnDragDelta(object sender, DragDeltaEventArgs e)
        {
            if (Mouse.LeftButton == MouseButtonState.Pressed && CanApplyDelta(TemplateColumn, FolderColumn, e.HorizontalChange))
            {
                // Width moves between the two columns so their sum is unchanged: template 190,
                // folder 190 and change 20 become 210 and 170.
                TemplateColumn.Width = new GridLength(TemplateColumn.ActualWidth + e.HorizontalChange);
                FolderColumn.Width = new GridLength(FolderColumn.ActualWidth - e.HorizontalChange);
            }
        }

        private bool CanApplyDelta(ColumnDefinition leftColumn, ColumnDefinition rightColumn, double delta)
        {
            // A negative delta grows the right column and shrinks the left, so only the shrinking
            // column is checked; && binds before ||. Example: delta -15, left width 100, MinWidth
            // 90 gives 85, not above 90, so false.
            bool increasing = delta < 0;
            var newWidthRight = rightColumn.ActualWidth - delta;
            bool result = increasing && leftColumn.ActualWidth + delta > leftColumn.MinWidth ||
                          !increasing && newWidthRight > rightColumn.MinWidth;
            return result;
        }
    }
}
