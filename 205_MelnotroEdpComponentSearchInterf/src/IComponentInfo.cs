using Melnotro.Edp.ComponentSearch.Interfaces.Dto;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Component;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Component.Previews;
using Melnotro.Edp.Search.Common.Interfaces.Dto.ServerObjects;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.WhereUsed.Interfaces;

namespace Melnotro.Edp.ComponentSearch.Interfaces;

/// <summary>
/// One component a search source found: its identity, the source it came from, its displayed
/// parameters, and what can be done with it (place, drag, edit, read its models, supply chain,
/// where-used and links).
/// </summary>
public interface IComponentInfo
{
    string Guid { get; }

    string Name { get; }

    string Category { get; }

    string ItemGuid { get; }

    string RevisionHrid { get; }

    /// <summary>
    /// A managed component is a server item (it has an item GUID); a local library part is not.
    /// </summary>
    bool IsManaged { get; }

    string Description { get; }

    string SourceName { get; }

    string SourcePath { get; }

    string SourceGuid { get; }

    SearchSourceType SourceType { get; }

    List<ComponentParameter> DisplayedParameters { get; }

    IReadOnlyDictionary<string, string> DisplayedParametersValuesByName { get; }

    bool IsPlacementAvailable { get; }

    bool IsDragDropAvailable { get; }

    bool CanEditSymbol { get; }

    bool CanEditFootprint { get; }

    bool CanCreateOrEditPCL { get; }

    void EditSymbol();

    void EditFootprint(string guid);

    uint GetRevisionStateColor();

    Task<RevisionInfoDto> GetRevisionInfoAsync();

    Task<ComponentModels> GetModelsAsync();

    Task<List<ItemLinkDto>> GetItemLinks();

    Task<string> GetDataSheetPathAsync(string itemGuid, string fileName);

    Task PlaceAsync(SchPreview schPreview, int symbolPartIndex, PcbPreview pcbPreview, SimPreview simPreview, DateTime startTime);

    Task DragAndDropAsync(DragAndDropDetails dragAndDropDetails, DateTime startTime);

    Task<IEnumerable<ManufacturerPart>> GetSupplyChainAsync();

    Task<IWhereUsedEntity> GetWhereUsedAsync();

    Task<Revision> GetRevisionForReplace();

    Task PreLoadModelsForPlacement();
}
