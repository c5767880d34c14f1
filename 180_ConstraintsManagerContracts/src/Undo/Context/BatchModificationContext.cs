/*
 * Groups any number of modification contexts under one description and domain so they undo as a
 * single step. Callers create it with Create, then Append each child context in turn; children are
 * kept in append order, duplicates included. The batch reports no analytics of its own and
 * forwards the call to every child, in that order.
 */
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.Services;

namespace ConstraintsManager.Contracts.Undo.Context;

/// <summary>
/// Several edits undone as one step; each keeps its own context (and domain) in Contexts.
/// </summary>
public sealed class BatchModificationContext : ModificationContext, IMultiRuleModificationContext
{
    private readonly List<IModificationContext> contexts = new();

    private BatchModificationContext(string description, DataDomain domain)
        : base(description, domain)
    {
    }

    public IReadOnlyList<IModificationContext> Contexts => contexts;

    public static BatchModificationContext Create(string description, DataDomain domain = DataDomain.Rules) =>
        new BatchModificationContext(description, domain);

    public void Append(IModificationContext context) => contexts.Add(context);

    /// <summary>
    /// Returns false like the other multi-edit contexts, while the single-edit clearance and
    /// custom-rule contexts return true.
    /// </summary>
    public override bool IsSpecific() => false;

    public override void ReportAnalytics(IAnalyticsService analyticsService, Operation operationType)
    {
        foreach (var context in contexts)
        {
            context.ReportAnalytics(analyticsService, operationType);
        }
    }
}
