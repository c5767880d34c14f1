/*
 * Writes creepage rule properties, reading the check distance as a coordinate and the two flags as
 * booleans, each through a setter delegate.
 */
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules;

internal class RuleCreepageChangesApplier : BaseRuleChangesApplier
{
	public RuleCreepageChangesApplier(IClient client, ILogger logger = null)
		: base(client, logger)
	{
	}

	public override bool IsSupportedObjectKind(string objectKind)
	{
		return objectKind == "RuleCreepage";
	}

	public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
	{
		// Any rule that is not a creepage rule is refused with false.
		if (!(rule is IPCB_CreepageRule creepageRule))
		{
			return false;
		}
		// An unknown name, or a value the helper rejects, breaks out of the switch and returns
		// false.
		switch (propValue.GetName())
		{
		case "CheckDistance":
			if (SetCoordValue(changes, propValue, delegate(int value)
			{
				creepageRule.SetState_CheckDistance(value);
			}))
			{
				return true;
			}
			break;
		case "IgnoreInternalLayers":
			if (SetBoolValue(changes, propValue, delegate(bool value)
			{
				creepageRule.SetState_IgnoreInternalLayers(value);
			}))
			{
				return true;
			}
			break;
		case "ApplyToPolygonPour":
			if (SetBoolValue(changes, propValue, delegate(bool value)
			{
				creepageRule.SetState_ApplyToPolygonPour(value);
			}))
			{
				return true;
			}
			break;
		}
		return false;
	}
}
