/*
 * Writes the allowed orientations of a component rotations rule from an integer property value,
 * serving the object kind RuleComponentRotations.
 */
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules;

internal class RuleComponentOrientationsApplier : BaseRuleChangesApplier
{
	public RuleComponentOrientationsApplier(IClient client, ILogger logger = null)
		: base(client, logger)
	{
	}

	public override bool IsSupportedObjectKind(string objectKind)
	{
		return objectKind == "RuleComponentRotations";
	}

	public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
	{
		if (!(rule is IPCB_ComponentRotationsRule componentRotationsRule))
		{
			return false;
		}
		// SetIntValue runs only for the AllowedOrientations name, and its result decides the
		// return value; any other name returns false.
		if (propValue.GetName() == "AllowedOrientations" && SetIntValue(changes, propValue, delegate(int value)
		{
			componentRotationsRule.SetState_AllowedRotations(value);
		}))
		{
			return true;
		}
		return false;
	}
}
