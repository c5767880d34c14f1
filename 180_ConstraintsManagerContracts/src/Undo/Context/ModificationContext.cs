using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.Services;

namespace ConstraintsManager.Contracts.Undo.Context;

/// <summary>
/// The base of the contexts an undo transaction is started with: what was changed, in which domain,
/// and whether the views refresh after it. Each kind of edit (rule, clearance ...) derives its own
/// context and reports itself to analytics.
/// </summary>
public abstract class ModificationContext : IModificationContext
{
    protected ModificationContext(string description, DataDomain domain, bool shouldRefresh = true)
    {
        Description = description;
        Domain = domain;
        ShouldRefresh = shouldRefresh;
    }

    public string Description { get; }
    public DataDomain Domain { get; }
    public bool ShouldRefresh { get; }

    public abstract bool IsSpecific();

    public abstract void ReportAnalytics(IAnalyticsService analyticsService, Operation operationType);

    /// <summary>
    /// A context for an edit of a domain as a whole (a constraint set saved ...).
    /// </summary>
    public static ModificationContext Create(string description, DataDomain domain, bool shouldRefresh = true) =>
        new DomainModificationContext(description, domain, shouldRefresh);

    private sealed class DomainModificationContext : ModificationContext
    {
        public DomainModificationContext(string description, DataDomain domain, bool shouldRefresh)
            : base(description, domain, shouldRefresh)
        {
        }

        public override bool IsSpecific() => false;

        public override void ReportAnalytics(IAnalyticsService analyticsService, Operation operationType)
        {
            analyticsService?.TrackFeature(operationType.ToString(), Domain.ToString());
        }
    }
}
