/*
 * Applies compared changes to signal stimulus rules of the "RuleSignalStimulus" kind. A switch on
 * the property name chooses the base class helper and the setter. Kind and start level go through
 * SetEnumValue, and the three timing values go through SetDoubleValue. Names outside the switch,
 * and any helper that returns false, leave the method returning false.
 */
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules;

internal class RuleSignalStimulusChangesApplier : BaseRuleChangesApplier
{
    public RuleSignalStimulusChangesApplier(IClient client, ILogger? logger = null) : base(client, logger)
    {
    }

    public override bool IsSupportedObjectKind(string objectKind)
    {
        return objectKind == "RuleSignalStimulus";
    }

    public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
    {
        // Any other rule type is rejected before the property name is read.
        if (rule is not IPCB_SignalStimulus signalStimulus)
        {
            return false;
        }
        // Each case calls one helper with one setter lambda. A false result breaks out to the
        // shared false return instead of trying another case.
        switch (propValue.GetName())
        {
            case "StimulusKind":
                // The explicit parameter type TStimulusType on the lambda is what sets the enum
                // type the helper converts to. TSignalLevel does the same job for StartLevel.
                if (SetEnumValue(changes, propValue, (TStimulusType value) => signalStimulus.SetState_Kind(value)))
                {
                    return true;
                }
                break;
            case "StartLevel":
                if (SetEnumValue(changes, propValue, (TSignalLevel value) => signalStimulus.SetState_Level(value)))
                {
                    return true;
                }
                break;
            // StartTime, StopTime and PeriodTime are handled separately, one setter each. Nothing
            // here checks how the three values relate to each other.
            case "StartTime":
                if (SetDoubleValue(changes, propValue, (value) => signalStimulus.SetState_StartTime(value)))
                {
                    return true;
                }
                break;
            case "StopTime":
                if (SetDoubleValue(changes, propValue, (value) => signalStimulus.SetState_StopTime(value)))
                {
                    return true;
                }
                break;
            case "PeriodTime":
                if (SetDoubleValue(changes, propValue, (value) => signalStimulus.SetState_PeriodTime(value)))
                {
                    return true;
                }
                break;
        }
        return false;
    }
}
