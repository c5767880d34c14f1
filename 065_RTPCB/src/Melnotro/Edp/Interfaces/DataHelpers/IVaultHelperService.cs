namespace Melnotro.Edp.Interfaces.DataHelpers
{
    /// <summary>
    /// Host-side vault operations. Every vault, item, revision and content type is identified by a
    /// GUID string.
    /// </summary>
    public interface IVaultHelperService
    {
        /// <summary>
        /// Asks host to show this entry in vault explorer.
        /// </summary>
        /// <param name="vaultGuid">Vault GUID.</param>
        /// <param name="itemGuid">Item GUID.</param>
        /// <param name="revisionGuid">Revision GUID.</param>
        void ShowInVaultExplorer(string vaultGuid, string itemGuid, string revisionGuid);

        /// <summary>
        /// Shows a pick dialog for vault revision. Contents of the dialog depend on the input parameters.
        /// Values passed in vaultGuid, itemGuid, revisionGuid parameters will serve as default.
        /// If all the parameters are passed, the menu will give a Use Revision From This Design option.
        /// </summary>
        /// <param name="vaultGuid">Vault GUID.</param>
        /// <param name="itemGuid">Item GUID.</param>
        /// <param name="revisionGuid">Revision GUID.</param>
        /// <param name="contentTypeGuid">Content Type GUID.</param>
        /// <returns>True if the dialog was confirmed.</returns>
        bool ChooseRevision(ref string vaultGuid, ref string itemGuid, ref string revisionGuid, string contentTypeGuid);

        /// <summary>
        /// Provides the access to the instance of IEDMS_VaultManager.
        /// </summary>
        /// <returns>Current vault manager.</returns>
        Rt_EDMS.IEDMS_VaultManager GetVaultManager();

        /// <summary>
        /// Gets an Item Revision given it's vault and revision GUIDs.
        /// </summary>
        /// <param name="vaultGuid">Vault GUID.</param>
        /// <param name="revisionGuid">Revision GUID.</param>
        Rt_EDMS.IULB_ItemRevision GetItemRevisionByGuid(string vaultGuid, string revisionGuid);
    }
}
