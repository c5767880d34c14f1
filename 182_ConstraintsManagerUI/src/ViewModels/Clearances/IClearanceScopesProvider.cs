using System.Collections.Generic;
using ConstraintsManager.Contracts.DataModels.Scopes;

namespace ConstraintsManager.UI.ViewModels.Clearances;

/// <summary>
/// Gives the scope pairs (object scope and rule scope) that a clearance edit applies to.
/// </summary>
public interface IClearanceScopesProvider
{
    ICollection<(IScopeData Scope, IScopeData RuleScope)> Scopes { get; }
}
