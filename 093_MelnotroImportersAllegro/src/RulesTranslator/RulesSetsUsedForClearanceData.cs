/*
 * Records the clearance rule data built for each pair of spacing rule set and rule type, so later
 * lookups for the same pair can reuse it.
 */
using System.Collections.Generic;

namespace Melnotro.Importers.Allegro.RulesTranslator;

internal class RulesSetsUsedForClearanceData
{
    private readonly Dictionary<(TAllegroSpacingRuleSet referenceRulesSet, string ruleType), ClearanceRuleData> rulesSetsUsedForClearance =
            new ();

    public void Add(TAllegroSpacingRuleSet referenceRulesSet, string ruleType, RT_PCB.IPCB_ClearanceConstraint baseRule,
        LogicExpressionData mainCondition, Dictionary<RT_PCB.IPCB_ClearanceConstraint, LogicExpressionData> layersRulesConditions)
    {
        // Dictionary.Add throws if the same rule set and rule type pair is recorded twice.
        rulesSetsUsedForClearance.Add((referenceRulesSet, ruleType), new ClearanceRuleData(baseRule, mainCondition, layersRulesConditions));
    }

    public bool TryGetValue((TAllegroSpacingRuleSet referenceRuleSet, string ruleType) valueTuple,
        out ClearanceRuleData existingRuleData)
    {
        return rulesSetsUsedForClearance.TryGetValue(valueTuple, out existingRuleData);
    }
    
    /// <summary>
    /// Throws KeyNotFoundException for a pair that was never recorded; use TryGetValue when the
    /// pair may be absent.
    /// </summary>
    public ClearanceRuleData this[TAllegroSpacingRuleSet referenceRulesSet, string ruleType] =>
        rulesSetsUsedForClearance[(referenceRulesSet, ruleType)];
}
