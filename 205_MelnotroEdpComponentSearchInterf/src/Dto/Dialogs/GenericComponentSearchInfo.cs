using System.Collections.Generic;

namespace Melnotro.Edp.ComponentSearch.Interfaces.Dto.Dialogs;

/// <summary>
/// What a generic component's replace dialog starts from: the component type, a keyword and the
/// parameter values already applied, by parameter name.
/// </summary>
public class GenericComponentSearchInfo
{
    public string ComponentType { get; set; }

    public string Keyword { get; set; }

    public IDictionary<string, ISet<string>> AppliedFilters { get; set; }
}
