/*
 * Applies comparer property differences to matched-length rules of kind "RuleMatchedLengths".
 * SetRuleProperty casts the rule and sends each property name to one setter on it. Most cases pass
 * a lambda to a base-class helper picked by value kind (coordinate, double or bool). The helper's
 * bool result becomes the method's result.
 */
using Melnotro.ChangesApplier.Pcb.Utils;
using TeldeZa.Contracts.Comparer.Props;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules;

internal class RuleMatchedLengthChangesApplier : BaseRuleChangesApplier
{
    public RuleMatchedLengthChangesApplier(IClient client, ILogger? logger = null) : base(client, logger)
    {
    }
    public override bool IsSupportedObjectKind(string objectKind)
    {
        return objectKind == "RuleMatchedLengths";
    }

    /// <summary>
    /// Returns true only when a setter was reached. It returns false for a rule of another
    /// interface, for an unknown property name, or when a helper reports failure.
    /// </summary>
    public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
    {
        // The pattern match both guards and casts. A rule routed here by mistake yields false
        // before any property name is examined.
        if (rule is not IPCB_MatchedNetLengthsConstraint maxMatchedLengthRule)
        {
            return false;
        }

        switch (propValue.GetName())
        {
            case "Tolerance":
                // The length tolerances (Tolerance, PhaseTolerance, PhaseDistance) go through the
                // coordinate helper. The delay tolerances go through the double helper, so the
                // rule keeps length and delay values apart.
                if (SetCoordValue(changes, propValue, (value) =>
                    {
                        maxMatchedLengthRule.SetState_Tolerance(value);
                    }))
                {
                    return true;
                }
                // A failed helper breaks out to the final return false; no other conversion is
                // tried.
                break;

            case "DelayTolerance":
                if (SetDoubleValue(changes, propValue, (value) =>
                    {
                        maxMatchedLengthRule.SetState_DelayTolerance(value);
                    }))
                {
                    return true;
                }
                break;

            case "CheckNetsInDiffPair":
                if (SetBoolValue(changes, propValue, (value) =>
                    {
                        maxMatchedLengthRule.Set_CheckNetsInDiffPair(value);
                    }))
                {
                    return true;
                }
                break;

            // Unlike every other case, the raw string from GetValue is written without a helper.
            // This branch therefore returns true whatever the text is.
            case "SourceTarget":
                maxMatchedLengthRule.SetState_TargetSourceName(propValue.GetValue());
                return true;

            case "UseDelayUnits":
                if (SetBoolValue(changes, propValue, (value) =>
                    {
                        maxMatchedLengthRule.SetState_UseDelayUnits(value);
                    }))
                {
                    return true;
                }
                break;

            case "PhaseMatching":
                if (SetBoolValue(changes, propValue, (value) =>
                    {
                        maxMatchedLengthRule.SetState_PhaseMatching(value);
                    }))
                {
                    return true;
                }
                break;

            case "PhaseTolerance":
                if (SetCoordValue(changes, propValue, (value) =>
                    {
                        maxMatchedLengthRule.SetState_PhaseTolerance(value);
                    }))
                {
                    return true;
                }
                break;

            case "PhaseDelayTolerance":
                if (SetDoubleValue(changes, propValue, (value) =>
                    {
                        maxMatchedLengthRule.SetState_PhaseDelayTolerance(value);
                    }))
                {
                    return true;
                }
                break;

            case "PhaseDistance":
                if (SetCoordValue(changes, propValue, (value) =>
                    {
                        maxMatchedLengthRule.SetState_PhaseDistance(value);
                    }))
                {
                    return true;
                }
                break;
        }

        // Reached for names not listed in the switch and for any helper that reported failure.
        return false;
    }
}
