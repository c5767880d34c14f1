using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Services;

namespace ConstraintsManager.Contracts.Undo.Context;

/// <summary>
/// An edit of the constraints of scopes (a constraint set assigned, detached or edited, rules
/// removed). A context of an edit of the set itself (isCompoundContext: the edit runs as one
/// compound transaction) has IsConstraintSetModified set.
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

    public static ConstraintModificationContext Create(string description, DataDomain domain, IScopeData scope, bool isCompoundContext = false) =>
        new ConstraintModificationContext(description, domain, new[] { scope }, isCompoundContext);

    public static ConstraintModificationContext Create(string description, DataDomain domain, IEnumerable<IScopeData> scopes, bool isCompoundContext = false) =>
        new ConstraintModificationContext(description, domain, scopes.ToList(), isCompoundContext);

    public override bool IsSpecific() => true;

    public override void ReportAnalytics(IAnalyticsService analyticsService, Operation operationType)
    {
        analyticsService?.TrackFeature(operationType.ToString(), Domain.ToString());
    }
}
