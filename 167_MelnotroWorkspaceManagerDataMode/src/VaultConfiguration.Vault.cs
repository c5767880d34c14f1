using Rt_EDMS;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// The configuration's release item and current revision in the project's vault, looked up
    /// by their GUIDs and kept (the fields and flags the GUID setters and ResetCache clear): a
    /// lookup that found nothing is not repeated until the GUID, the cache or the project's vault
    /// changes.
    /// </summary>
    internal abstract partial class VaultConfiguration
    {
        private IEDMS_Vault CurrentVault(out string aVaultGUID)
        {
            var project = (Project)OwnerProject;
            aVaultGUID = project?.VaultGUID ?? string.Empty;
            if (!string.Equals(aVaultGUID, fPreviousVaultGUID))
            {
                fPreviousVaultGUID = aVaultGUID;
                ResetCache();
            }
            return project?.Vault();
        }

        public IULB_Item ReleaseItem()
        {
            IEDMS_Vault vault = CurrentVault(out _);
            if (fReleaseItem == null && !fNotPresentReleaseItemChecked && vault != null && !string.IsNullOrEmpty(ReleaseItemGUID))
            {
                fReleaseItem = vault.ItemByGUID(ReleaseItemGUID);
                fNotPresentReleaseItemChecked = fReleaseItem == null;
            }
            return fReleaseItem;
        }

        public IULB_ItemRevision CurrentRevision()
        {
            IEDMS_Vault vault = CurrentVault(out _);
            if (fCurrentRevision == null && !fNotPresentRevisionChecked && vault != null && !string.IsNullOrEmpty(CurrentRevisionGUID))
            {
                fCurrentRevision = vault.ItemRevisionByGUID(CurrentRevisionGUID);
                fNotPresentRevisionChecked = fCurrentRevision == null;
            }
            return fCurrentRevision;
        }
    }
}
