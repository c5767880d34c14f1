using Melnotro.Controls.Wpf;
using VaultExplorer.Common.Interfaces;

namespace VaultExplorer.Common.Wpf.ViewModels
{
    /// <summary>
    /// The header panel shown above a folder's details. Its buttons and menus grow with the explorer
    /// parts that add them.
    /// </summary>
    public class FolderDetailsHeaderViewModel : NotifyPropertyChangedBase, IFolderDetailsHeaderView
    {
        /// <summary>
        /// No view of the header is in the tree: the pane shows the view model itself.
        /// </summary>
        public object ViewContent => this;
    }
}
