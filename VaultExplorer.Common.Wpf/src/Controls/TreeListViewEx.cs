using System.Windows.Controls;

namespace VaultExplorer.Common.Wpf
{
    /// <summary>The explorer's folder tree control (the tree view its folders tree XAML places).</summary>
    public class TreeListViewEx : TreeView
    {
    }
}
