using System.Collections.Generic;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels.FindSimilarComponents;

/// <summary>
/// View model for Find Similar feature
/// </summary>
public interface IFindSimilarComponentsViewModel
{
    /// <summary>
    /// Component that is used to determine filters defaults
    /// </summary>
    ComponentViewModel ComponentViewModel { get; }

    /// <summary>
    /// Determines whether 'model types' filters are available
    /// </summary>
    bool IsModelsFilterAvailable { get; }
    
    /// <summary>
    /// Determines whether the 'show more technical filters' link is toggled
    /// </summary>
    bool IsShowMoreTechnicalFilters { get; set; }
    
    /// <summary>
    /// Technical filters that are visible
    /// </summary>
    IEnumerable<ParameterFilterViewModel> VisibleTechnicalFilters { get; }

    /// <summary>
    /// Gets all applied filters based on current UI state. 
    /// </summary>
    List<FilterGroup> GetAppliedFilters();
}
