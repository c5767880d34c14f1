using Melnotro.Controls.Wpf;
using VaultExplorer.Common.Interfaces;

namespace VaultExplorer.Common.Wpf.ViewModels
{
    /// <summary>
    /// A folder's details pane: the id of the folder view it belongs to and its own header panel.
    /// </summary>
    public class FolderDetailsViewModel : NotifyPropertyChangedBase, IFolderDetailsView
    {
        private string id;

        public string Id
        {
            get => id;
            set => Set(ref id, value);
        }

        public FolderDetailsHeaderViewModel HeaderModel { get; } = new FolderDetailsHeaderViewModel();
    }
}
