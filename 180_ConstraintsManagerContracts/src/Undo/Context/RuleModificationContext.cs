using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Contracts.Undo.ModInfo;

namespace ConstraintsManager.Contracts.Undo.Context;

/// <summary>
/// An edit of one rule, known by its kind and id, in the domain its view gives. A rule shown for a
/// scope gets a <see cref="ScopedRuleModificationContext"/>.
/// </summary>
public class RuleModificationContext : ModificationContext
{
    protected RuleModificationContext(string description, DataDomain domain, RuleType ruleType, uint ruleId, bool shouldRefresh)
        : base(description, domain, shouldRefresh)
    {
        RuleType = ruleType;
        RuleId = ruleId;
    }

    public RuleType RuleType { get; }

    public uint RuleId { get; }

    /// <summary>
    /// Without rule info the edit counts as one of the rules list.
    /// </summary>
    public static RuleModificationContext Create(string description, IRuleModificationInfoBase ruleInfo, RuleType ruleType, uint ruleId = 0, bool shouldRefresh = true)
    {
        return ruleInfo is IRuleByScopeModificationInfo scopeInfo
            ? new ScopedRuleModificationContext(description, scopeInfo.Domain, scopeInfo.Scope, ruleType, ruleId, shouldRefresh)
            : new RuleModificationContext(description, ruleInfo?.Domain ?? DataDomain.Rules, ruleType, ruleId, shouldRefresh);
    }

    public override bool IsSpecific() => true;

    public override void ReportAnalytics(IAnalyticsService analyticsService, Operation operationType)
    {
        analyticsService?.TrackFeature(operationType.ToString(), RuleType.ToString());
    }
}
