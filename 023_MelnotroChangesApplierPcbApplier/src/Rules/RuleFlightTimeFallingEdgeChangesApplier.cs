/*
 * Writes the maximum falling-edge flight time of a signal integrity rule from a double property
 * value.
 */
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules;

internal class RuleFlightTimeFallingEdgeChangesApplier : BaseRuleChangesApplier
{
	public RuleFlightTimeFallingEdgeChangesApplier(IClient client, ILogger logger = null)
		: base(client, logger)
	{
	}

	public override bool IsSupportedObjectKind(string objectKind)
	{
		return objectKind == "RuleFlightTimeFallingEdge";
	}

	public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
	{
		if (!(rule is IPCB_RuleFlightTime_FallingEdge siRule))
		{
			return false;
		}
		// Only the name Maximum is handled; SetDoubleValue's result decides the return, and any
		// other name returns false.
		if (propValue.GetName() == "Maximum" && SetDoubleValue(changes, propValue, delegate(double value)
		{
			siRule.SetState_MaximumFlightTime(value);
		}))
		{
			return true;
		}
		return false;
	}
}
