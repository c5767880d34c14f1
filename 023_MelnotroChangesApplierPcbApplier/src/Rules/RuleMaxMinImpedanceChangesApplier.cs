/*
 * Applies comparer property differences to rules of kind "RuleMaxMinImpedance". SetRuleProperty
 * accepts only rules implementing IPCB_RuleMaxMinImpedance. It routes Minimum and Maximum through
 * the double helper to their setters and returns the helper's result, or false for any other rule
 * or name.
 */
using Melnotro.ChangesApplier.Pcb.Utils;
using TeldeZa.Contracts.Comparer.Props;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules;

internal class RuleMaxMinImpedanceChangesApplier : BaseRuleChangesApplier
{
    public RuleMaxMinImpedanceChangesApplier(IClient client, ILogger? logger = null) : base(client, logger)
    {
    }
    public override bool IsSupportedObjectKind(string objectKind)
    {
        return objectKind == "RuleMaxMinImpedance";
    }

    public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
    {
        if (rule is not IPCB_RuleMaxMinImpedance impedance)
        {
            return false;
        }

        switch (propValue.GetName())
        {
            // Minimum and Maximum are written independently, with no check here that one stays
            // below the other.
            case "Minimum":
                if (SetDoubleValue(changes, propValue, (value) =>
                    {
                        impedance.SetState_Minimum(value);
                    }))
                {
                    return true;
                }

                break;

            case "Maximum":
                if (SetDoubleValue(changes, propValue, (value) =>
                    {
                        impedance.SetState_Maximum(value);
                    }))
                {
                    return true;
                }

                break;
        }

        // Reached for any other name or a failed helper.
        return false;
    }
}
