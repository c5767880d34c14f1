using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.Services;

namespace ConstraintsManager.Contracts.Undo.Context;

/// <summary>
/// An edit of several rules of a list at once: the ids of the rules it changed, gathered from the
/// rule edits appended to it.
/// </summary>
public sealed class MultiUnscopedRuleModificationContext : ModificationContext, IMultiRuleModificationContext
{
    private readonly List<uint> ruleIds = new();

    private MultiUnscopedRuleModificationContext(string description, DataDomain domain)
        : base(description, domain)
    {
    }

    public IReadOnlyList<uint> RuleIds => ruleIds;

    public static MultiUnscopedRuleModificationContext Create(string description, DataDomain domain = DataDomain.Rules) =>
        new MultiUnscopedRuleModificationContext(description, domain);

    public void Append(IModificationContext context)
    {
        if (context is RuleModificationContext ruleContext && !ruleIds.Contains(ruleContext.RuleId))
        {
            ruleIds.Add(ruleContext.RuleId);
        }
    }

    public override bool IsSpecific() => false;

    public override void ReportAnalytics(IAnalyticsService analyticsService, Operation operationType)
    {
        analyticsService?.TrackFeature(operationType.ToString(), Domain.ToString());
    }
}
