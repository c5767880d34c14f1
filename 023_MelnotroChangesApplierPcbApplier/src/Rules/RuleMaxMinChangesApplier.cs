/*
 * Applies comparer property differences to max/min length rules of kind "RuleMaxMinLength".
 * SetRuleProperty matches the property name to one setter. The two limits go through the
 * coordinate helper, the two delays through the double helper, and UseDelayUnits through the bool
 * helper. The helper's result is returned.
 */
using Melnotro.ChangesApplier.Pcb.Utils;
using TeldeZa.Contracts.Comparer.Props;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules;

internal class RuleMaxMinChangesApplier : BaseRuleChangesApplier
{
    public RuleMaxMinChangesApplier(IClient client, ILogger? logger = null) : base(client, logger)
    {
    }
    public override bool IsSupportedObjectKind(string objectKind)
    {
        return objectKind == "RuleMaxMinLength";
    }

    public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
    {
        // Any rule that does not implement IPCB_MaxMinLengthConstraint is rejected with false
        // before the name is read.
        if (rule is not IPCB_MaxMinLengthConstraint maxMinLengthRule)
        {
            return false;
        }

        switch (propValue.GetName())
        {
            // Each limit is written on its own, and nothing in this method compares MinLimit with
            // MaxLimit. The order in which the two differences arrive makes no difference here.
            case "MinLimit":
                if (SetCoordValue(changes, propValue, (value) =>
                    {
                        maxMinLengthRule.SetState_MinLimit(value);
                    }))
                {
                    return true;
                }

                break;

            case "MaxLimit":
                if (SetCoordValue(changes, propValue, (value) =>
                    {
                        maxMinLengthRule.SetState_MaxLimit(value);
                    }))
                {
                    return true;
                }

                break;

            // Delay limits are separate setters from the length limits. Changing one kind leaves
            // the other untouched in this call.
            case "MinDelay":
                if (SetDoubleValue(changes, propValue, (value) =>
                    {
                        maxMinLengthRule.SetState_MinDelay(value);
                    }))
                {
                    return true;
                }

                break;

            case "MaxDelay":
                if (SetDoubleValue(changes, propValue, (value) =>
                    {
                        maxMinLengthRule.SetState_MaxDelay(value);
                    }))
                {
                    return true;
                }

                break;

            case "UseDelayUnits":
                if (SetBoolValue(changes, propValue, (value) =>
                    {
                        maxMinLengthRule.SetState_UseDelayUnits(value);
                    }))
                {
                    return true;
                }

                break;
        }

        // Unknown names and helper failures both end here with false.
        return false;
    }
}
