/*
 * Collects, from rule edits appended one by one, which rule types changed in each scope, so an
 * edit of many cells is one context. Only scoped rule contexts that have a scope add anything; any
 * other appended context is ignored. Analytics report the operation once with the domain, not once
 * per appended edit.
 */
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Services;

namespace ConstraintsManager.Contracts.Undo.Context;

/// <summary>
/// An edit of several cells at once: the rule kinds it changed, by scope, gathered from the rule
/// edits appended to it.
/// </summary>
public sealed class MultiScopedRuleModificationContext : ModificationContext, IMultiRuleModificationContext
{
    private readonly Dictionary<IScopeData, HashSet<RuleType>> scopes = new();

    private MultiScopedRuleModificationContext(string description, DataDomain domain)
        : base(description, domain)
    {
    }

    /// <summary>
    /// Each read builds a new dictionary, but its sets are the same instances the context holds, so
    /// they reflect later appends.
    /// </summary>
    public IReadOnlyDictionary<IScopeData, ISet<RuleType>> Scopes =>
        scopes.ToDictionary(pair => pair.Key, pair => (ISet<RuleType>)pair.Value);

    public static MultiScopedRuleModificationContext Create(string description, DataDomain domain = DataDomain.Rules) =>
        new MultiScopedRuleModificationContext(description, domain);

    public void Append(IModificationContext context)
    {
        // Repeats collapse into the set: two edits of the same rule type in one scope leave a
        // single entry for that scope.
        if (context is ScopedRuleModificationContext ruleContext && ruleContext.Scope != null)
        {
            if (!scopes.TryGetValue(ruleContext.Scope, out var ruleTypes))
            {
                scopes[ruleContext.Scope] = ruleTypes = new HashSet<RuleType>();
            }

            ruleTypes.Add(ruleContext.RuleType);
        }
    }

    public override bool IsSpecific() => false;

    public override void ReportAnalytics(IAnalyticsService analyticsService, Operation operationType)
    {
        analyticsService?.TrackFeature(operationType.ToString(), Domain.ToString());
    }
}
