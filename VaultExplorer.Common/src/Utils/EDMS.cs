using System.Linq;

namespace VaultExplorer.Common.Utils
{
    /// <summary>
    /// The explorer's vault messages, shown through the host.
    /// </summary>
    public static class EDMS
    {
        public static void ShowError(string message, string caption = "")
        {
            DXP.Utils.ShowError(message, caption);
        }

        /// <summary>Asks the user a yes/no question through the host; true for yes.</summary>
        public static bool ShowConfirmYesNo(string message, string caption) => DXP.Utils.ConfirmNoYesWithCaption(caption, message);

        /// <summary>Whether the folder is a virtual folder of the tree (no vault folder: its type GUID is its GUID).</summary>
        public static bool IsVirtualFolder(Rt_EDMS.IULB_Folder folder) =>
            folder != null && string.Equals(folder.GetGUID(), folder.GetFolderTypeGUID(), System.StringComparison.OrdinalIgnoreCase);

        /// <summary>Whether the id is a virtual folder's (one of the explorer's virtual folders, by name).</summary>
        public static bool IsVirtualFolderID(string id) =>
            System.Enum.GetNames(typeof(VaultExplorer.Common.Enums.VirtualFolders)).Any(name => string.Equals(name, id, System.StringComparison.OrdinalIgnoreCase));

        /// <summary>The enterprise vault of the host's server manager; null when not connected.</summary>
        public static Rt_EDMS.IEDMS_Vault GetEnterpriseVault() => EDP.Utils.GetDXPServerManager()?.GetEnterpriseVault();

        /// <summary>Whether the vault is the server manager's enterprise vault.</summary>
        public static bool IsVaultEnterprise(Rt_EDMS.IEDMS_Vault vault) =>
            vault != null && string.Equals(vault.GetVaultGUID(), GetEnterpriseVault()?.GetVaultGUID(), System.StringComparison.OrdinalIgnoreCase);

        /// <summary>Whether the vault's user may take part in lifecycle approvals (the server's feature).</summary>
        public static bool LifecycleApprovalIsAllowed(Rt_EDMS.IEDMS_Vault vault) =>
            EDP.RtEdmsUtils.IsFeatureAllowed(vault, Rt_EDMS.Consts.cMelnotro_AFS_LifecycleApproval);

        /// <summary>
        /// Whether an edit of the vault (an add or delete) succeeded; if not, the failure's description
        /// and the vault's first error are shown.
        /// </summary>
        public static bool HandleFirstEditResult(Rt_EDMS.IEDM_AsyncResult result, string failedDescription)
        {
            var outcome = result?.GetResult();
            if (outcome != null && outcome.GetSuccess())
                return true;
            var error = outcome?.GetFirstErrorMessage();
            ShowError(string.IsNullOrEmpty(error) ? failedDescription : failedDescription + System.Environment.NewLine + error);
            return false;
        }
    }
}
