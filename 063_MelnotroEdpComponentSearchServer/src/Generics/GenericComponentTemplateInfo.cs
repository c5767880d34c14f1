/*
 * Holds one generic component template's identifiers, name and parameters, and turns them into
 * placement info on request. GetPlacementInfo resolves the symbol and footprint item guids to
 * revision guids through the supply-chain vault helper. It runs both lookups concurrently and
 * reuses them on later calls, then packs the results with the name, parameters and component type
 * name.
 */
using Melnotro.Edp.ComponentSearch.Interfaces.Generics;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto;

namespace Melnotro.Edp.ComponentSearch.ServerWrapper.Generics;

public class GenericComponentTemplateInfo : IGenericComponentTemplateInfo
{
    public string ServerGuid { get; }
    public string TemplateItemRevisionGuid { get; }
    public string ComponentTypeGuid { get; }
    public string ComponentTypeName { get; }
    public string Name { get; }

    private readonly IVaultHelper supplyChainVaultHelper;
    private readonly string symbolItemGuid;
    private readonly string footprintItemGuid;
    private readonly IDictionary<string, string> parameters;
    /// <summary>
    /// These tasks are created on the first GetPlacementInfo call and then kept, so each vault
    /// lookup runs once per instance. A faulted task stays stored and rethrows on every later call.
    /// </summary>
    private Task<string> symbolItemGuidTask;
    private Task<string> footprintItemGuidTask;

    public GenericComponentTemplateInfo(string serverGuid, string templateItemRevisionGuid,
        string componentTypeGuid, string componentTypeName, string name, string symbolItemGuid, string footprintItemGuid,
        IDictionary<string, string> parameters)
    {
        ServerGuid = serverGuid;
        TemplateItemRevisionGuid = templateItemRevisionGuid;
        ComponentTypeGuid = componentTypeGuid;
        ComponentTypeName = componentTypeName;
        Name = name;
        this.symbolItemGuid = symbolItemGuid;
        this.footprintItemGuid = footprintItemGuid;
        this.parameters = parameters;
        // The helper is read from the SupplyChainEntry singleton during construction, so that
        // instance must already exist when templates are converted.
        supplyChainVaultHelper = SupplyChainEntry.Instance.VaultHelper;
    }

    public async Task<GenericComponentPlacementInfo> GetPlacementInfo()
    {
        symbolItemGuidTask ??= GetLatestRevisionGuidByItemGuid(symbolItemGuid);
        footprintItemGuidTask ??= GetLatestRevisionGuidByItemGuid(footprintItemGuid);
        var revisionGuids = await Task.WhenAll(symbolItemGuidTask, footprintItemGuidTask).ConfigureAwait(false);
        // Task.WhenAll keeps the order of its arguments, so index 0 is the symbol revision and
        // index 1 is the footprint revision.
        var symbolRevision = new RevisionInfo(ServerGuid, symbolItemGuid, revisionGuids[0]!);
        var footprintRevision = new RevisionInfo(ServerGuid, footprintItemGuid, revisionGuids[1]!);
        return new GenericComponentPlacementInfo(Name, symbolRevision, footprintRevision, parameters, ComponentTypeName);
    }

    private async Task<string> GetLatestRevisionGuidByItemGuid(string itemGuid)
    {
        // The item is queried as a Part on this template's server. The result is the returned
        // revision's Guid, or null when the helper returns no component.
        var componentInfo = new ComponentInfo(ComponentInfo.ComponentType.Part, itemGuid, ServerGuid);
        var component = await supplyChainVaultHelper.GetComponentRevisionAsync(componentInfo).ConfigureAwait(false);
        var componentGuid = component?.Guid;
        return componentGuid;
    }
}
