using System.Threading.Tasks;
using Rt_EDMS;

namespace Melnotro.Edp.Interfaces.Vault
{
    /// <summary>
    /// Vault lookups by GUID. The GUID lookups throw on failure, while the status queries return
    /// Unknown and the latest-revision queries return null.
    /// </summary>
    public interface IVaultItemService
    {

        /// <summary>
        /// Gets an EDMS Vault for a given GUID. Throws an exception on error.
        /// </summary>
        IEDMS_Vault GetVaultByGuid(string vaultGuid);

        /// <summary>
        /// Gets an Item Revision given it's vault and revision GUIDs. Throws an exception on error.
        /// </summary>
        IULB_ItemRevision GetItemRevisionByGuid(string vaultGuid, string revisionGuid);

        /// <summary>
        /// Asynchronous version of GetItemRevisionByGuid. Throws an exception on error.
        /// </summary>
        Task<IULB_ItemRevision> GetItemRevisionByGuidAsync(string vaultGuid, string revisionGuid);

        /// <summary>
        /// Gets an item revision status in regards to the latest version in the vault. 
        /// In case something is wrong, returns VaultItemRevisionStatus.Unknown.
        /// </summary>
        Task<VaultItemRevisionStatus> GetItemRevisionStatusAsync(string vaultGuid, IULB_ItemRevision itemRevision);

        /// <summary>
        /// Does the same as GetItemRevisionStatus, except of taking GUIDs instead an item revision.
        /// </summary>
        Task<VaultItemRevisionStatus> GetItemRevisionStatusAsync(string vaultGuid, string revisionGuid);

        /// <summary>
        /// Get the latest revision by passed item guid
        /// </summary>
        IULB_ItemRevision? GetLatestRevisionByItemGuid(string vaultGuid, string itemGuid);

        /// <summary>
        /// Get the latest revision by passed item guid asynchronously
        /// </summary>
        Task<IULB_ItemRevision?> GetLatestRevisionByItemGuidAsync(string vaultGuid, string itemGuid);
    }
}
