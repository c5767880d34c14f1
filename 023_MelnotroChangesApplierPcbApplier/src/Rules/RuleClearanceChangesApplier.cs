/*
 * Writes clearance-rule properties that the general rule applier passes on; SetRuleProperty
 * returns true for a property it recognises and applies, and false otherwise, which the caller
 * logs as NotImplemented.
 */
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;
using RT_PCB.Interfaces;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules
{
    internal class RuleClearanceChangesApplier : BaseRuleChangesApplier
    {
        public RuleClearanceChangesApplier(IClient client, ILogger logger = null) : base(client, logger)
        {
        }

        public override bool IsSupportedObjectKind(string objectKind)
        {
            return objectKind == "RuleClearance";
        }

        public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
        {
            // Rules of another type are declined, so the caller's NotImplemented logging takes
            // over.
            if (rule is not IPCB_ClearanceConstraint clearanceRule)
                return false;

            switch (propValue.GetName())
            {
                case "DefaultClearance":
                    if (!SetCoordValue(changes, propValue, (value) => clearanceRule.SetState_Gap(value)))
                        break;
                    return true;

                case "IgnorePadToPad":
                    if (!SetBoolValue(changes, propValue, (value) => clearanceRule.SetState_IgnorePadToPad(value)))
                        break;
                    return true;

                case "Clearance":
                    // Clearances are set per pair of object ids through the three-argument
                    // callback of SetClearanceValue.
                    if (!SetClearanceValue(changes, propValue, (objId1, objId2, value) => clearanceRule.SetClearance(objId1, objId2, value)))
                        break;
                    return true;

                // Returns true even when the rule is not an IPCB_Rule1 and no data is written.
                case "ConstraintData":
                    if (clearanceRule is IPCB_Rule1 rule1)
                    {
                        rule1.SetState_Data(propValue.GetValue());
                    }
                    return true;
            }

            // Unknown names and values that failed to apply both end here.
            return false;
        }
    }
}
