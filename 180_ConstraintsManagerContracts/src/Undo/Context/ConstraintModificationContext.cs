using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Services;

namespace ConstraintsManager.Contracts.Undo.Context;

/// <summary>
/// An edit of the constraints of scopes (a constraint set assigned, detached or edited, rules
/// removed); IsConstraintSetModified tells that the set itself was edited.
/// </summary>
public sealed class ConstraintModificationContext : ModificationContext
{
    private ConstraintModificationContext(string description, DataDomain domain, IReadOnlyList<IScopeData> scopes, bool isConstraintSetModified)
        : base(description, domain)
    {
        Scopes = scopes;
        IsConstraintSetModified = isConstraintSetModified;
    }

    public IReadOnlyList<IScopeData> Scopes { get; }

    public bool IsConstraintSetModified { get; }

    public static ConstraintModificationContext Create(string description, DataDomain domain, IScopeData scope, bool isConstraintSetModified = false) =>
        new ConstraintModificationContext(description, domain, new[] { scope }, isConstraintSetModified);

    public static ConstraintModificationContext Create(string description, DataDomain domain, IEnumerable<IScopeData> scopes, bool isConstraintSetModified = false) =>
        new ConstraintModificationContext(description, domain, scopes.ToList(), isConstraintSetModified);

    public override bool IsSpecific() => true;

    public override void ReportAnalytics(IAnalyticsService analyticsService, Operation operationType)
    {
        analyticsService?.TrackFeature(operationType.ToString(), Domain.ToString());
    }
}
