using ConstraintsManager.Contracts.DataModels.Scopes;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Electrical;

/// <summary>
/// Gives the scope pair (object scope and rule scope) that a clearance edit applies to.
/// </summary>
public interface IClearanceScopeProvider
{
    IScopeData Scope { get; }

    IScopeData RuleScope { get; }
}
