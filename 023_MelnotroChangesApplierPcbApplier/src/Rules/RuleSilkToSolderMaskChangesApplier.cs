/*
 * Applies compared changes to silk-to-solder-mask clearance rules. A switch maps
 * ClearanceToExposedCopper to a bool setter and Clearance to a coordinate setter. Unmatched names,
 * wrong rule types and failed conversions all return false.
 */
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules;

internal class RuleSilkToSolderMaskChangesApplier : BaseRuleChangesApplier
{
    public RuleSilkToSolderMaskChangesApplier(IClient client, ILogger? logger = null) : base(client, logger)
    {
    }

    public override bool IsSupportedObjectKind(string objectKind)
    {
        // The kind string "RuleSilkToSolderMaskClearance" is longer than the class name suggests.
        // Callers must pass exactly that string.
        return objectKind == "RuleSilkToSolderMaskClearance";
    }

    public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
    {
        if (rule is not IPCB_SilkToSolderMaskClearanceRule silkToSolderMaskRule)
        {
            return false;
        }
        switch (propValue.GetName())
        {
            case "ClearanceToExposedCopper":
                if (SetBoolValue(changes, propValue, (value) => silkToSolderMaskRule.SetState_IsClearanceToExposedCopper(value)))
                {
                    return true;
                }
                break;
            // The Clearance property is written through SetState_SilkToMaskGap. So the compared
            // property name and the setter name differ.
            case "Clearance":
                if (SetCoordValue(changes, propValue, (value) => silkToSolderMaskRule.SetState_SilkToMaskGap(value)))
                {
                    return true;
                }
                break;
        }
        return false;
    }
}
