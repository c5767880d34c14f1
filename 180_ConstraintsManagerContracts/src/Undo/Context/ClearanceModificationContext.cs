/*
 * Records a clearance edit as a fixed list of scope pairs, each an object scope with the scope of
 * its rule. Both factories end in the private constructor: the single-pair form wraps its pair in
 * a one-element array, and the sequence form copies its input into a list. Analytics report the
 * operation with the context's domain and are skipped when no service is given.
 */
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Services;

namespace ConstraintsManager.Contracts.Undo.Context;

/// <summary>
/// An edit of the clearances between scope pairs (an object scope and the scope of its rule).
/// </summary>
public sealed class ClearanceModificationContext : ModificationContext
{
    private ClearanceModificationContext(string description, DataDomain domain, IReadOnlyList<(IScopeData Scope, IScopeData RuleScope)> scopes)
        : base(description, domain)
    {
        Scopes = scopes;
    }

    public IReadOnlyList<(IScopeData Scope, IScopeData RuleScope)> Scopes { get; }

    public static ClearanceModificationContext Create(string description, DataDomain domain, IScopeData scope, IScopeData ruleScope, bool isCompoundContext = false) =>
        new ClearanceModificationContext(description, domain, new[] { (scope, ruleScope) });

    /// <summary>
    /// A null sequence gives an empty Scopes list, never null. Because the input is copied, later
    /// changes to the caller's sequence do not show here.
    /// </summary>
    public static ClearanceModificationContext Create(string description, DataDomain domain, IEnumerable<(IScopeData Scope, IScopeData RuleScope)> scopes) =>
        new ClearanceModificationContext(description, domain, scopes?.ToList() ?? new List<(IScopeData Scope, IScopeData RuleScope)>());

    public override bool IsSpecific() => true;

    public override void ReportAnalytics(IAnalyticsService analyticsService, Operation operationType)
    {
        analyticsService?.TrackFeature(operationType.ToString(), Domain.ToString());
    }
}
