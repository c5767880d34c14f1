namespace Melnotro.Edp.Search.Common.View.ViewModels;

using System.Collections.Generic;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;

/// <summary>
/// A filter group of a few values (one to three), each shown as a toggle button.
/// </summary>
public class ToggleButtonsFieldFilterViewModel : ParameterFilterGroupViewModel
{
    public ToggleButtonsFieldFilterViewModel(string id, string name, bool isMostRelevant, IList<ParameterFilterValueViewModel> values, FilterGroup group, SearchTextViewModel searchTextViewModel, ParameterFiltersViewModel parameterFiltersViewModel)
        : base(id, name, isMostRelevant, values, group, searchTextViewModel, parameterFiltersViewModel)
    {
    }
}
