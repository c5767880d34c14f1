using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;

namespace Melnotro.ConstraintsManager.Helpers
{
    /// <summary>
    /// Rule data helpers: a rule kept for rooms gets the default room when its room scope part is
    /// empty, so the rule still applies everywhere.
    /// </summary>
    public static class RuleDataExtensions
    {
        public static void AddDefaultRoom(this IRuleData ruleData)
        {
            if (ruleData.ContainsScopePart(ScopeType.Room) && ruleData.ScopeParts[ScopeType.Room].Count == 0)
            {
                ruleData.ScopeParts[ScopeType.Room].Add(ruleData.GetDefaultScopeData(ScopeType.Room));
            }
        }
    }
}
