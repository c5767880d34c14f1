/*
 * Adds to a rule modification context the scope whose shown rule was edited. The constructor is
 * internal, so only this assembly creates one; the multi-scoped context groups these by scope and
 * rule type.
 */
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;

namespace ConstraintsManager.Contracts.Undo.Context;

/// <summary>
/// An edit of the rule a scope shows.
/// </summary>
public sealed class ScopedRuleModificationContext : RuleModificationContext
{
    internal ScopedRuleModificationContext(string description, DataDomain domain, IScopeData scope, RuleType ruleType, uint ruleId, bool shouldRefresh)
        : base(description, domain, ruleType, ruleId, shouldRefresh)
    {
        Scope = scope;
    }

    public IScopeData Scope { get; }
}
