/*
 * Loads the combined history markup onto a StorageExplorerFrameBase frame.
 */
namespace Melnotro.VersionControl.Wpf.Views
{
    public partial class CombinedHistoryView : StorageExplorerFrameBase
    {
        public CombinedHistoryView()
        {
            InitializeComponent();
        }
    }
}
