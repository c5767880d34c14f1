/*
 * Collects batch supply-chain answers into a map from component revision guid to that component's
 * manufacturer parts. The two sealed wrappers add no members; each only gives the same storage the
 * host interface it needs.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto.Batch;
using Dto = Melnotro.Edp.SupplyChain.Contracts.Dto;

namespace Melnotro.Edp.PartSearch.Plugin.EdpInteraction.DtoImpl
{
    /// <summary>
    /// The supply chains of managed components from batch answers, by component revision guid:
    /// their manufacturer parts (and through them the supplier offers).
    /// </summary>
    internal abstract class ComponentSupplyChainDictionaryBase
    {
        protected Dictionary<string, List<Dto.ManufacturerPart>> PartsByRevision { get; } =
            new Dictionary<string, List<Dto.ManufacturerPart>>(System.StringComparer.OrdinalIgnoreCase);

        public void AddBatchComponentSupplyChainResult(BatchComponentSupplyChainResult result)
        {
            foreach (var component in result?.Results ?? Enumerable.Empty<ComponentSupplyChainResult>())
            {
                // Cast throws InvalidCastException if an element is not a Dto.ManufacturerPart,
                // and a missing result becomes an empty list.
                var parts = component.PartsWithPartChoiceInfoResult?.ManufacturerPartsPartChoiceInfo?.Cast<Dto.ManufacturerPart>().ToList()
                    ?? new List<Dto.ManufacturerPart>();
                // Keys compare ignoring case, and a null guid is stored under the empty string. A
                // later answer for the same guid replaces the earlier list.
                PartsByRevision[component.ComponentRevisionGuid ?? string.Empty] = parts;
            }
        }
    }

    internal sealed class ComponentSupplierLinksDictionaryWrapper : ComponentSupplyChainDictionaryBase, RT_SupplyChain.IComponentSupplierPartsDictionary
    {
    }

    internal sealed class ComponentManufacturerPartsDictionaryWrapper : ComponentSupplyChainDictionaryBase, RT_SupplyChain.IComponentManufacturerPartsDictionary
    {
    }
}
