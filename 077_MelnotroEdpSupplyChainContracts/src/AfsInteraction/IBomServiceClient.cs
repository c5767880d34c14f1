/*
 * Async BOM operations keyed by a BOM GUID, where the revision variants add a revision GUID, and
 * each method takes a cancellation token. The exports take a result file path and return the base
 * result. GetBomPropertiesAsync returns the line and quantity totals of BomPropertiesResult, which
 * the revision variant's BomDetailsResult lacks. Every result type carries Error and IsError.
 */
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto.Bom;
using System.Threading;
using System.Threading.Tasks;

namespace Melnotro.Edp.SupplyChain.Contracts.AfsInteraction;

public interface IBomServiceClient
{
    Task<BomServerResult> ExportSystemBomAsync(string bomGuid, string resultFilePath, CancellationToken cancellationToken);

    Task<BomServerResult> ExportSystemBomRevisionAsync(string bomGuid, string bomRevisionGuid, string resultFilePath, CancellationToken cancellationToken);

    Task<BomPropertiesResult> GetBomPropertiesAsync(string bomGuid, CancellationToken cancellationToken);

    Task<BomDetailsResult> GetBomRevisionPropertiesAsync(string bomGuid, string bomRevisionGuid, CancellationToken cancellationToken);

    Task<BomHealthResult> GetBomHealthAsync(string bomGuid, CancellationToken cancellationToken);

    Task<BomHealthResult> GetBomRevisionHealthAsync(string bomGuid, string bomRevisionGuid, CancellationToken cancellationToken);
}
