/*
 * Code-behind for a tree-based batch view that forwards user actions to a MainViewModel held in
 * DataContext. Selecting a tree node stores it on the view model and reinitializes the result tab
 * for the current simulator. F2, or a slow second click on the already selected item, starts
 * renaming. Any mouse press whose original source is not the tree view element itself, including
 * presses on elements inside its items, leaves renaming mode.
 */
using Melnotro.Controls.Wpf;
using PDNAnalyzer.WPF.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PDNAnalyzer.WPF
{
    public partial class BatchView : UserControl
    {
        public BatchView()
        {
            InitializeComponent();
        }
        

        /// <summary>The Setup... button (no handler was in the tree): the current simulator's settings window.</summary>
        private void SetupButton_Click(object sender, RoutedEventArgs e)
        {
            if (DataContext is MainViewModel vm && vm.CurrentSimulator != null && vm.CurrentSimulator.ShowSettingsWindowCmd.CanExecute(null))
                vm.CurrentSimulator.ShowSettingsWindowCmd.Execute(null);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Key == Key.F2)
            {
                if (DataContext is MainViewModel vm && vm.RenameSelectedNodeCommand.CanExecute(null))
                {
                    vm.RenameSelectedNodeCommand.Execute(null);
                }
            }
        }

        protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseDown(e);
            if (e.OriginalSource != treeView)
            {
                if(DataContext is MainViewModel vm)
                {
                    vm.ExitRenamingMode();
                }
            }
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
        }

        private void TreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (DataContext is MainViewModel vm)
            {
                vm.SelectedNode = e.NewValue;
                // Returning here on a null selection skips Init and also leaves the event
                // unhandled.
                if (vm.SelectedNode == null)
                    return;

                vm.ResultTabDataContext.Init(vm.CurrentSimulator, vm.CurrentSimulator.Model, vm.SelectedNode);
            }
            e.Handled = true;
        }
        private void TreeViewItem_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            var treeViewItem = sender as TreeViewItem;
            if (treeViewItem != null)
            {
                // Focusing a TreeViewItem selects it, so a right-click selects the node it lands
                // on; Handled stops parent items from taking focus as the event bubbles.
                treeViewItem.Focus();
                e.Handled = true;
            }
        }
        /// <summary>
        /// Time of the previous left press on any tree item, shared by all items.
        /// </summary>
        DateTime lastClickTime = DateTime.Now;
        private void TreeViewItem_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.Source is not ContentPresenter)
            {
                return;
            }

            if (DataContext is not MainViewModel vm)
                return;

            if (sender is not TreeViewItem treeViewItem)
                return;

            // A press counts as slow when more than the system double-click interval has passed
            // since the last one; with a 500 ms interval, a press 700 ms later is slow and one 300
            // ms later is not. The time is updated on every press that gets this far, so a
            // double-click never starts renaming.
            var isSlowClick = (DateTime.Now - lastClickTime).TotalMilliseconds > System.Windows.Forms.SystemInformation.DoubleClickTime;
            lastClickTime = DateTime.Now;

            //a slow click on the already selected item starts renaming
            if (!isSlowClick)
                return;
            // SelectedNode still holds the node from before this press, so the first click on a
            // new item only selects it and a later slow click renames it.
            if (treeViewItem.DataContext == vm.SelectedNode && vm.RenameSelectedNodeCommand.CanExecute(null))
            {
                vm.RenameSelectedNodeCommand.Execute(null);
            }
        }
    }
}
