using Melnotro.Controls.Wpf;
using Rt_EDMS;

namespace VaultExplorer.Common.Wpf.ViewModels
{
    /// <summary>
    /// The view model of a revision aspect (a tab of the selected revision's details): the vault,
    /// item and revision the explorer last handed to it, and their GUIDs.
    /// </summary>
    public abstract class RevisionAspectViewModelBase : NotifyPropertyChangedBase
    {
        public IEDMS_Vault Vault { get; private set; }
        public IULB_Item Item { get; private set; }
        public IULB_ItemRevision Revision { get; private set; }

        public string VaultID { get; private set; }
        public string ItemID { get; private set; }
        public string RevisionID { get; private set; }

        public virtual void SetState(IEDMS_Vault vault, IULB_Item item, IULB_ItemRevision revision)
        {
            Vault = vault;
            Item = item;
            Revision = revision;
            VaultID = vault?.GetVaultGUID();
            ItemID = item?.GetGUID();
            RevisionID = revision?.GetGUID();
        }
    }
}
