/*
 * Declares supply-chain lookups in sync and async pairs. A single ComponentIdRequest yields one
 * PartsWithPartChoiceInfoResult, and a BatchComponentIdRequest yields a batch with one entry per
 * component.
 */
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto.Batch;
using System.Collections.Generic;
using System.Threading.Tasks;
using Melnotro.Edp.SupplyChain.Contracts.Dto;

namespace Melnotro.Edp.SupplyChain.Contracts.AfsInteraction;

public interface IComponentSupplyChainManager
{
    PartsWithPartChoiceInfoResult GetSupplyChain(ComponentIdRequest request);

    Task<PartsWithPartChoiceInfoResult> GetSupplyChainAsync(ComponentIdRequest request);

    BatchComponentSupplyChainResult GetSupplyChain(BatchComponentIdRequest request);

    Task<BatchComponentSupplyChainResult> GetSupplyChainAsync(BatchComponentIdRequest request);

    /// <summary>
    /// Takes a vault GUID and several item GUIDs and returns a single answer for all of them.
    /// </summary>
    bool CanChangePartChoices(string vaultGuid, IEnumerable<string> itemGuids);
}
