/*
 * Passes managed BOM requests to the supply chain's vault helper and to the BOM service client
 * that the helper hands out. Every call looks up both again through SupplyChainEntry.Instance, and
 * nothing is cached. When the helper or client is missing, callers get a value instead of an
 * exception: the info list comes back empty, and every other request returns a completed task
 * whose result carries NoServiceError. When a client exists, its task is returned unchanged, so
 * its results and exceptions reach the caller directly.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto.Bom;

namespace Melnotro.ActiveBOM.Server.Common
{
    /// <summary>
    /// The project's managed BOMs on the server and their system BOMs, prices and health, through
    /// the supply chain's vault helper and the BOM service client it makes. Without a client a
    /// request answers its error, without a vault helper there are no managed BOMs.
    /// </summary>
    public static class ManagedBomHelper
    {
        /// <summary>
        /// The one message carried by every fallback result built in this class.
        /// </summary>
        public const string NoServiceError = "The BOM service is not available.";

        public static IVaultHelper VaultHelper => SupplyChainEntry.Instance?.VaultHelper;

        /// <summary>
        /// Each read calls GetBomServiceClient again. A method that reads this property twice
        /// therefore asks the vault helper twice.
        /// </summary>
        public static IBomServiceClient BomServiceClient => VaultHelper?.GetBomServiceClient();

        public static async Task<List<ManagedBomItemInfo>> GetManagedBomInfosAsync(string projectGuid)
        {
            if (VaultHelper == null)
                return new List<ManagedBomItemInfo>();
            // ConfigureAwait(false) lets the continuation run without returning to the caller's
            // synchronization context.
            var infos = await VaultHelper.GetManagedBomInfosAsync(projectGuid).ConfigureAwait(false);
            // A null reply becomes an empty list. Each DTO is wrapped in a ManagedBomItemInfo, so
            // callers never see the raw DTO type.
            return (infos ?? new List<ManagedBomItemInfoDto>()).Select(info => new ManagedBomItemInfo(info)).ToList();
        }

        /// <summary>
        /// With no client, ?. yields a null task and ?? substitutes an already completed one. The
        /// same pattern is used by every task-returning method below.
        /// </summary>
        public static Task<BomServerResult> ExportSystemBomAsync(string bomGuid, string resultFilePath, CancellationToken cancellationToken) =>
            BomServiceClient?.ExportSystemBomAsync(bomGuid, resultFilePath, cancellationToken)
            ?? Task.FromResult(new BomServerResult(NoServiceError));

        public static Task<BomServerResult> ExportSystemBomRevisionAsync(string bomGuid, string bomRevisionGuid, string resultFilePath, CancellationToken cancellationToken) =>
            BomServiceClient?.ExportSystemBomRevisionAsync(bomGuid, bomRevisionGuid, resultFilePath, cancellationToken)
            ?? Task.FromResult(new BomServerResult(NoServiceError));

        /// <summary>
        /// Unlike its neighbours, this method awaits. Its fallback is a BomPropertiesResult
        /// carrying NoServiceError, returned under the BomDetailsResult type.
        /// </summary>
        public static async Task<BomDetailsResult> GetBomPropertiesAsync(string bomGuid, CancellationToken cancellationToken) =>
            BomServiceClient == null
                ? new BomPropertiesResult(NoServiceError)
                : await BomServiceClient.GetBomPropertiesAsync(bomGuid, cancellationToken).ConfigureAwait(false);

        public static Task<BomDetailsResult> GetBomRevisionPropertiesAsync(string bomGuid, string bomRevisionGuid, CancellationToken cancellationToken) =>
            BomServiceClient?.GetBomRevisionPropertiesAsync(bomGuid, bomRevisionGuid, cancellationToken)
            ?? Task.FromResult(new BomDetailsResult(NoServiceError));

        public static Task<BomHealthResult> GetBomHealthAsync(string bomGuid, CancellationToken cancellationToken) =>
            BomServiceClient?.GetBomHealthAsync(bomGuid, cancellationToken)
            ?? Task.FromResult(new BomHealthResult(NoServiceError));

        public static Task<BomHealthResult> GetBomRevisionHealthAsync(string bomGuid, string bomRevisionGuid, CancellationToken cancellationToken) =>
            BomServiceClient?.GetBomRevisionHealthAsync(bomGuid, bomRevisionGuid, cancellationToken)
            ?? Task.FromResult(new BomHealthResult(NoServiceError));
    }
}
