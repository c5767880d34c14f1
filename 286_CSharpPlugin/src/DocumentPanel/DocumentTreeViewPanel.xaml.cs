/*
 * Code-behind for a tree panel: the constructor loads the XAML and adds multi-select click
 * handling to the tree, and the two mouse handlers pass double-clicks and right-button releases to
 * the item under the pointer.
 */
using CSharpPlugin.Panels.Helpers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace CSharpPlugin.DocumentPanel {
    /// <summary>
    /// Interaction logic for DocumentTreeViewPanel.xaml
    /// </summary>
    public partial class DocumentTreeViewPanel : UserControl {
        public DocumentTreeViewPanel() {
            InitializeComponent();
            // This must run after InitializeComponent, because treeView is the named element that
            // call creates.
            MultiSelectTreeViewBehaviour.Apply(treeView);
        }

        private void DoubleClickHandler(object sender, MouseButtonEventArgs e) {
            // Only a click whose original source is a text Run reaches an item, so clicks on
            // icons, padding or empty space do nothing.
            var run = e.OriginalSource as Run;
            if(run == null)
                return;
            var treeItem = run.DataContext as DocumentTreeItemBase;
            if(treeItem == null)
                return;
            treeItem.OnMouseDoubleClick();
        }
        private void MouseRightButtonUpHandler(object sender, MouseButtonEventArgs e) {
            var run = e.OriginalSource as Run;
            if(run == null)
                return;
            var treeItem = run.DataContext as DocumentTreeItemBase;
            if(treeItem == null)
                return;
            treeItem.OnMouseRightButtonUp();
        }
    }
}
