/*
 * Loads the folders markup onto a StorageExplorerFrameBase frame.
 */
namespace Melnotro.VersionControl.Wpf.Views
{
    public partial class FoldersView : StorageExplorerFrameBase
    {
        public FoldersView()
        {
            InitializeComponent();
        }
    }
}
