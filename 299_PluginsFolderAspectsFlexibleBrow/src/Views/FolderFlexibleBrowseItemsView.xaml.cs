using System.Windows.Controls;

namespace Plugins.FolderAspects.FlexibleBrowseItems.Wpf.Views
{
    /// <summary>
    /// The folder's items grid; its DataContext is the aspect's view model.
    /// </summary>
    internal partial class FolderFlexibleBrowseItemsView : UserControl
    {
        public FolderFlexibleBrowseItemsView(FolderFlexibleBrowseItemsViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
