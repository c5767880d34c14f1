/*
 * List of clearance rules with lookup by type, reuse of one rule per type and value, and an
 * ascending sort by value.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace KiCadLib.PCB
{
    internal class PCBRuleClearanceList: List<PCBClearanceRule>
    {
        public IEnumerable<PCBClearanceRule> GetRulesByType(RuleType ruleType)
        {
            // Evaluated lazily, so rules added after this call still appear when the result is
            // enumerated.
            return this.Where(rule => rule.Type == ruleType);
        }

        public PCBClearanceRule GetOrCreateRuleByTypeAndValue(RuleType ruleType, double ruleValue)
        {
            // Values must match exactly as doubles. Asking twice for NETCLASS_CLEARANCE with 0.2
            // returns the same rule, while 0.2 and 0.20000001 give two rules.
            PCBClearanceRule foundRule = this.FirstOrDefault(rule => rule.Type == ruleType && rule.Value == ruleValue);
            if (foundRule != null)
                return foundRule;

            foundRule = new PCBClearanceRule(ruleValue, ruleType);
            Add(foundRule);

            return foundRule;
        }

        public void SortByClearance()
        {
            Sort(delegate (PCBClearanceRule r1, PCBClearanceRule r2) 
            { 
               if (r2.Value < r1.Value)
                return 1;
                if (r2.Value > r1.Value)
                return -1;
                return 0;
            });
        }

    }
}
