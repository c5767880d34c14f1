/*
 * Writes the maximum stub length of a daisy-chain stub length constraint from a coordinate
 * property value.
 */
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules;

internal class RuleDaisyChainStubLengthChangesApplier : BaseRuleChangesApplier
{
	public RuleDaisyChainStubLengthChangesApplier(IClient client, ILogger logger = null)
		: base(client, logger)
	{
	}

	public override bool IsSupportedObjectKind(string objectKind)
	{
		return objectKind == "RuleDaisyChainStubLength";
	}

	public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
	{
		if (!(rule is IPCB_DaisyChainStubLengthConstraint daisyStubRule))
		{
			return false;
		}
		// MaxStubLength is stored through SetState_Limit; any other name, or a rejected value,
		// returns false.
		if (propValue.GetName() == "MaxStubLength" && SetCoordValue(changes, propValue, delegate(int value)
		{
			daisyStubRule.SetState_Limit(value);
		}))
		{
			return true;
		}
		return false;
	}
}
