/*
 * Applies comparer property differences to rules of kind "RuleParallelSegment". SetRuleProperty
 * casts the rule to IPCB_ParallelSegmentConstraint and sends ParallelGap and ParallelLimit through
 * the coordinate helper to the rule's gap and limit setters. It returns the helper's result.
 */
using Melnotro.ChangesApplier.Pcb.Utils;
using TeldeZa.Contracts.Comparer.Props;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules;

internal class RuleParallelSegmentChangesApplier : BaseRuleChangesApplier
{
    public RuleParallelSegmentChangesApplier(IClient client, ILogger? logger = null) : base(client, logger)
    {
    }
    public override bool IsSupportedObjectKind(string objectKind)
    {
        return objectKind == "RuleParallelSegment";
    }

    public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
    {
        if (rule is not IPCB_ParallelSegmentConstraint parallelSegmRule)
        {
            return false;
        }

        switch (propValue.GetName())
        {
            // Gap and limit are written independently; this method does not relate one to the
            // other.
            case "ParallelGap":
                if (SetCoordValue(changes, propValue, (value) => parallelSegmRule.SetState_Gap(value)))
                {
                    return true;
                }

                break;

            case "ParallelLimit":
                if (SetCoordValue(changes, propValue, (value) => parallelSegmRule.SetState_Limit(value)))
                {
                    return true;
                }

                break;
        }

        // Reached for any other name, or when the helper reports failure.
        return false;
    }
}
