using VaultExplorer.Common.Wpf;

namespace Plugins.FolderAspects.FlexibleBrowseItems.Wpf.Views
{
    /// <summary>
    /// The folder items aspect as the form the explorer embeds.
    /// </summary>
    internal sealed class FolderFlexibleBrowseItemsAspectViewAdapter : BaseFolderAspectWpfFormAdapter
    {
        public FolderFlexibleBrowseItemsAspectViewAdapter(FolderFlexibleBrowseItemsView view, FolderFlexibleBrowseItemsViewModel viewModel, bool wpfOnly)
            : base(view, viewModel, wpfOnly)
        {
        }
    }
}
