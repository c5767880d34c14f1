/*
 * Decides whether a PCB design rule kind is one the constraint manager handles.
 */
using DXP;
using RT_PCB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.WorkspaceManager.Core
{
    public static class RuleUtils
    {
        /// <summary>
        /// Built lazily on first use from five constant kind arrays, then reused by every later
        /// call.
        /// </summary>
        private static List<TRuleKind> ruleKindsSupportedByConstraintManager;

        private static List<TRuleKind> RuleKindsSupportedByConstraintManager
        {
            get
            {
                if (ruleKindsSupportedByConstraintManager == null)
                {
                    ruleKindsSupportedByConstraintManager = new List<TRuleKind>();

                    ruleKindsSupportedByConstraintManager.AddRange(Consts.cPhysicalRuleKinds);
                    ruleKindsSupportedByConstraintManager.AddRange(Consts.cElectricalNetsRuleKinds);
                    ruleKindsSupportedByConstraintManager.AddRange(Consts.cElectricalDiffPairsRuleKinds);
                    ruleKindsSupportedByConstraintManager.AddRange(Consts.cElectricalPinPairsRuleKinds);
                    ruleKindsSupportedByConstraintManager.AddRange(Consts.cClearanceRuleKinds);
                }

                return ruleKindsSupportedByConstraintManager;
            }
        }

        /// <summary>
        /// &amp;&amp; binds before ||, so a kind in the list is enough on its own. eRule_None
        /// qualifies only with the name Clearance_KeepOut, and any other eRule_None rule or
        /// unlisted kind gives false.
        /// </summary>
        public static bool IsRuleSupportedByConstraintManager(TRuleKind ruleKind, string ruleName)
        {
            return RuleKindsSupportedByConstraintManager.Contains(ruleKind) ||
                    ruleKind == TRuleKind.eRule_None && StringUtils.SameText(ruleName, "Clearance_KeepOut");
        }
    }
}
