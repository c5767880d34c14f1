/*
 * Marks an edit of the scopes themselves as one undoable step that carries only a description and
 * a domain. It reports as not specific and sends the operation with its domain to analytics,
 * skipping the call when no service is given.
 */
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.Services;

namespace ConstraintsManager.Contracts.Undo.Context;

/// <summary>
/// An edit of the scopes themselves (classes, x-nets added or changed).
/// </summary>
public sealed class ScopesModificationContext : ModificationContext
{
    private ScopesModificationContext(string description, DataDomain domain)
        : base(description, domain)
    {
    }

    public static ScopesModificationContext Create(string description, DataDomain domain) =>
        new ScopesModificationContext(description, domain);

    public override bool IsSpecific() => false;

    public override void ReportAnalytics(IAnalyticsService analyticsService, Operation operationType)
    {
        analyticsService?.TrackFeature(operationType.ToString(), Domain.ToString());
    }
}
