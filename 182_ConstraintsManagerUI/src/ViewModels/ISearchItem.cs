using System.Collections.Generic;
using ConstraintsManager.Contracts.DataModels.Scopes;

namespace ConstraintsManager.UI.ViewModels;

/// <summary>
/// A hierarchy row that a search filters: its scope, its child rows and the search text it was given.
/// </summary>
public interface ISearchItem<T>
{
    IScopeData Scope { get; }

    List<T> Children { get; }

    string SearchString { get; set; }
}
