/*
 * Holds the identity and shared facts of a search-result component, while leaving every
 * kind-specific job (placement, editing, revision, model, supply-chain and where-used lookups) to
 * subclasses. The constructor fixes guid, name and category and starts with an empty parameter
 * list and an empty values map, so neither is ever null. Derived classes then set the
 * protected-setter facts and publish parameter values through SetDisplayedParametersValues, the
 * only way to change the values map.
 */
using System.Collections.ObjectModel;
using Melnotro.Edp.ComponentSearch.Interfaces.Dto;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Component;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Component.Previews;
using Melnotro.Edp.Search.Common.Interfaces.Dto.ServerObjects;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.WhereUsed.Interfaces;

namespace Melnotro.Edp.ComponentSearch.Interfaces;

/// <summary>
/// The base of every found component: identity given at construction, the source and parameter
/// facts the derived class fills in, and the jobs each kind of component answers in its own way.
/// </summary>
public abstract class AbstractComponentInfo : IComponentInfo
{
    /// <summary>
    /// One shared empty read-only map is given to every instance until its values are set, so no
    /// instance allocates its own empty map.
    /// </summary>
    private static readonly IReadOnlyDictionary<string, string> NoParameters =
        new ReadOnlyDictionary<string, string>(new Dictionary<string, string>());

    protected AbstractComponentInfo(string guid, string name, string category)
    {
        Guid = guid;
        Name = name;
        Category = category;
        DisplayedParameters = new List<ComponentParameter>();
        DisplayedParametersValuesByName = NoParameters;
    }

    public string Guid { get; }

    public string Name { get; }

    public string Category { get; }

    public string ItemGuid { get; protected set; }

    public string RevisionHrid { get; protected set; }

    /// <summary>
    /// A component counts as managed exactly when a derived class has set a non-empty ItemGuid;
    /// both null and "" give false.
    /// </summary>
    public bool IsManaged => !string.IsNullOrEmpty(ItemGuid);

    public string Description { get; protected set; }

    public string SourceName { get; protected set; }

    public string SourcePath { get; protected set; }

    public string SourceGuid { get; protected set; }

    public SearchSourceType SourceType { get; protected set; }

    public List<ComponentParameter> DisplayedParameters { get; protected set; }

    /// <summary>
    /// The setter is private: only SetDisplayedParametersValues replaces this map, and always with
    /// a read-only wrapper.
    /// </summary>
    public IReadOnlyDictionary<string, string> DisplayedParametersValuesByName { get; private set; }

    public abstract bool IsPlacementAvailable { get; }

    public abstract bool IsDragDropAvailable { get; }

    public abstract bool CanEditSymbol { get; }

    public abstract bool CanEditFootprint { get; }

    public abstract bool CanCreateOrEditPCL { get; }

    public abstract void EditSymbol();

    public abstract void EditFootprint(string guid);

    public abstract uint GetRevisionStateColor();

    public abstract Task<RevisionInfoDto> GetRevisionInfoAsync();

    public abstract Task<ComponentModels> GetModelsAsync();

    public abstract Task<List<ItemLinkDto>> GetItemLinks();

    public abstract Task<string> GetDataSheetPathAsync(string itemGuid, string fileName);

    public abstract Task PlaceAsync(SchPreview schPreview, int symbolPartIndex, PcbPreview pcbPreview, SimPreview simPreview, DateTime startTime);

    public abstract Task DragAndDropAsync(DragAndDropDetails dragAndDropDetails, DateTime startTime);

    public abstract Task<IEnumerable<ManufacturerPart>> GetSupplyChainAsync();

    public abstract Task<IWhereUsedEntity> GetWhereUsedAsync();

    public abstract Task<Revision> GetRevisionForReplace();

    /// <summary>
    /// Nothing to load ahead of placement unless the component's models live elsewhere.
    /// </summary>
    public virtual Task PreLoadModelsForPlacement() => Task.FromResult(0);

    /// <summary>
    /// The values shown by parameter name, which keyword search, filters and sorting read.
    /// </summary>
    protected void SetDisplayedParametersValues(IDictionary<string, string> valuesByName)
    {
        // ReadOnlyDictionary wraps the given dictionary rather than copying it, so later changes
        // the caller makes to valuesByName show through here. A null argument makes its
        // constructor throw ArgumentNullException.
        DisplayedParametersValuesByName = new ReadOnlyDictionary<string, string>(valuesByName);
    }
}
