using System.Reflection;

namespace Melnotro.Controls.Wpf
{
    /// <summary>The views' tree view: a WPF TreeView.</summary>
    public class TreeView : System.Windows.Controls.TreeView
    {
        /// <summary>
        /// The framework tree view's own flag that is set while it changes the selected item; null
        /// where the framework has none, in which case multi-selection behaviours stay off.
        /// </summary>
        public static readonly PropertyInfo IsSelectionChangeActiveProperty =
            typeof(System.Windows.Controls.TreeView).GetProperty("IsSelectionChangeActive", BindingFlags.NonPublic | BindingFlags.Instance);

        /// <summary>The template of the tree's items (296's batch view sets it): the items' template.</summary>
        public System.Windows.HierarchicalDataTemplate HierarchicalDataTemplate
        {
            get => ItemTemplate as System.Windows.HierarchicalDataTemplate;
            set => ItemTemplate = value;
        }
    }
}
