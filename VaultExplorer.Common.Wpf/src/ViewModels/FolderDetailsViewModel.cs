using Melnotro.Controls.Wpf;
using VaultExplorer.Common.Interfaces;

namespace VaultExplorer.Common.Wpf.ViewModels
{
    /// <summary>
    /// A folder's details pane: the id of the folder view it belongs to, its own header panel, and
    /// the vault, folder, context and settings it shows (no load of its own is started).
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

        public Rt_EDMS.IEDMS_Vault Vault { get; private set; }

        public Rt_EDMS.IULB_Folder Folder { get; private set; }

        public Rt_EDMS.IEDM_AsyncContext Context { get; private set; }

        public System.Collections.Generic.Dictionary<string, string> Settings { get; private set; }

        public bool SetState(Rt_EDMS.IEDMS_Vault vault, Rt_EDMS.IULB_Folder folder, Rt_EDMS.IEDM_AsyncContext context,
            System.Collections.Generic.Dictionary<string, string> settings = null)
        {
            Vault = vault;
            Folder = folder;
            Context = context;
            Settings = settings;
            Refresh();
            return false;
        }

        public void Refresh() => RaisePropertyChanged(string.Empty);

        public void Reset() => SetState(null, null, null);
    }
}
