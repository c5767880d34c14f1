/*
 * Context for rule-based checks that records which names the board's rules refer to. The
 * constructor seeds the set with any additional names, then walks every rule object and collects
 * the quoted arguments of the given functions from both scopes. If allTag is given and any rule's
 * scope contains it, the walk stops and IsUsedName treats every name as used.
 */
using System.Collections.Generic;
using RT_PCB;

namespace Melnotro.HealthChecker.HealthChecks.Common
{
    public class RulesContext : IHealthCheckCommonContext
    {
        private readonly ISet<string> usedNames;
        private readonly IPCB_Board board;

        private bool isAllUsed;

        public RulesContext(IPCB_Board argBoard, IList<string> functions, string allTag = null, ISet<string> additionalUsed = null)
        {
            board = argBoard;
            isAllUsed = false;
            usedNames = new HashSet<string>();

            if (additionalUsed != null)
            {
                // Elements are copied in, so later changes to additionalUsed do not reach this
                // set.
                usedNames.UnionWith(additionalUsed);
            }

            var iterator = argBoard.BoardIterator_Create();

            try
            {
                TObjectSet objectSet = new TObjectSet();
                objectSet.Set(TObjectId.eRuleObject);
                iterator.AddFilter_ObjectSet(objectSet);

                IPCB_Primitive primitive = iterator.FirstPCBObject();

                while (primitive != null)
                {
                    IPCB_Rule rule = primitive as IPCB_Rule;

                    if (allTag != null)
                    {
                        // Overwritten for each rule, but the break keeps it true once a rule
                        // matches; names from that rule and later rules are not collected.
                        isAllUsed = RuleUtils.IsRuleContainsTag(rule, allTag);
                        if (isAllUsed)
                        {
                            break;
                        }
                    }

                    RuleUtils.CollectArgumentsFromScriptCallsInRule(usedNames, rule, functions);

                    primitive = iterator.NextPCBObject();
                }
            }
            finally
            {
                argBoard.BoardIterator_Destroy(ref iterator);
            }
        }

        public bool IsUsedName(string name)
        {
            if (isAllUsed)
            {
                return true;
            }
            return usedNames.Contains(name);
        }

        public ISet<string> GetUsedNames()
        {
            // Returns the live set, so changes made by callers affect IsUsedName.
            return usedNames;
        }

        public bool IsAllUsed()
        {
            return isAllUsed;
        }

        public void SetIsAllUsed(bool value)
        {
            // Setting false after a tag match leaves usedNames holding only the names gathered
            // before the match.
            isAllUsed = value;
        }

        public IPCB_Board GetBoard()
        {
            return board;
        }
    }
}
