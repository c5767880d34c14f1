/*
 * Writes the hole-to-hole clearance rule: the gap is read as a coordinate and the stacked
 * micro-via permission as a boolean.
 */
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules;

internal class RuleHoleToHoleClearanceChangesApplier : BaseRuleChangesApplier
{
	public RuleHoleToHoleClearanceChangesApplier(IClient client, ILogger logger = null)
		: base(client, logger)
	{
	}

	public override bool IsSupportedObjectKind(string objectKind)
	{
		return objectKind == "RuleHoleToHoleClearance";
	}

	public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
	{
		// Any rule that is not a hole-to-hole clearance rule is refused with false.
		if (!(rule is IPCB_HoleToHoleClearanceRule holeToHoleClearanceRule))
		{
			return false;
		}
		// An unknown name, or a value the helper rejects, breaks out of the switch and returns
		// false.
		switch (propValue.GetName())
		{
		case "GapRuleHoleToHole":
			if (SetCoordValue(changes, propValue, delegate(int value)
			{
				holeToHoleClearanceRule.SetState_Gap(value);
			}))
			{
				return true;
			}
			break;
		case "AllowStackedMicroVias":
			if (SetBoolValue(changes, propValue, delegate(bool value)
			{
				holeToHoleClearanceRule.SetState_AllowStackedMicroVias(value);
			}))
			{
				return true;
			}
			break;
		}
		return false;
	}
}
