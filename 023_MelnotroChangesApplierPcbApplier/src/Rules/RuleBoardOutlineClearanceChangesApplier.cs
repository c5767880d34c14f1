/*
 * Applies property changes to board outline clearance rules. "DefaultClearance" sets one gap
 * through SetCoordValue. "Clearance" carries a comma-separated list of per-object-pair entries,
 * which the base SetClearanceValue parses and passes one by one to SetClearance.
 */
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules
{
    /// <summary>
    /// Applier for changes in Rule Board Outline Clearance objects.
    /// </summary>
    internal class RuleBoardOutlineClearanceChangesApplier : BaseRuleChangesApplier
    {
        /// <inheritdoc cref="BaseChangesApplier.BaseChangesApplier(IClient, ILogger?)"/>
        public RuleBoardOutlineClearanceChangesApplier(IClient client, ILogger? logger = null) : base(client, logger) { }

        /// <inheritdoc/>
        public override bool IsSupportedObjectKind(string objectKind)
        {
            return objectKind == "RuleBoardOutlineClearance";
        }

        /// <inheritdoc/>
        public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
        {
            if (rule is not IPCB_BoardOutlineClearanceConstraint clearanceRule)
            {
                return false;
            }

            switch (propValue.GetName())
            {
                case "DefaultClearance":
                    // The default gap is a single coordinate value stored with SetState_Gap.
                    if (SetCoordValue(changes, propValue, (value) => clearanceRule.SetState_Gap(value)))
                    {
                        return true;
                    }
                    break;
                case "Clearance":
                    // SetClearanceValue fails only when the metadata is empty. Entries it cannot
                    // parse are skipped, so a list with no valid entry still returns true here.
                    if (SetClearanceValue(changes, propValue, (TObjectClearanceId objId1, TObjectClearanceId objId2, int value) => 
                    {
                        // Called once for each parsed entry, with the value already converted from
                        // mils to coordinates.
                        clearanceRule.SetClearance(objId1, objId2, value);
                    }))
                    {
                        return true;
                    }
                    break;
            }

            return false;
        }
    }
}
