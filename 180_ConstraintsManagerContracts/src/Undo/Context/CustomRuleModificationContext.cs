/*
 * Describes adding or removing advanced rules of one rule type as an undoable edit. Create sets
 * the type once. Analytics use that type as the detail, so reports group by rule type rather than
 * by domain as the other contexts do.
 */
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.Services;

namespace ConstraintsManager.Contracts.Undo.Context;

/// <summary>
/// Advanced rules of a kind added or removed.
/// </summary>
public sealed class CustomRuleModificationContext : ModificationContext
{
    private CustomRuleModificationContext(string description, DataDomain domain, RuleType ruleType)
        : base(description, domain)
    {
        RuleType = ruleType;
    }

    public RuleType RuleType { get; }

    public static CustomRuleModificationContext Create(string description, DataDomain domain, RuleType ruleType) =>
        new CustomRuleModificationContext(description, domain, ruleType);

    public override bool IsSpecific() => true;

    public override void ReportAnalytics(IAnalyticsService analyticsService, Operation operationType)
    {
        analyticsService?.TrackFeature(operationType.ToString(), RuleType.ToString());
    }
}
