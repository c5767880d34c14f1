/*
 * Writes fanout control rule properties, each read as its own enum type and applied through a
 * setter delegate.
 */
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules;

internal class RuleFanoutControlChangesApplier : BaseRuleChangesApplier
{
	public RuleFanoutControlChangesApplier(IClient client, ILogger logger = null)
		: base(client, logger)
	{
	}

	public override bool IsSupportedObjectKind(string objectKind)
	{
		return objectKind == "RuleFanoutControl";
	}

	public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
	{
		// Any rule that is not a fanout control rule is refused with false.
		if (!(rule is IPCB_FanoutControlRule fanoutRule))
		{
			return false;
		}
		// Each case hands SetEnumValue a delegate typed with its own enum. An unknown name, or a
		// value the helper rejects, returns false.
		switch (propValue.GetName())
		{
		case "FanoutStyle":
			if (SetEnumValue(changes, propValue, delegate(TFanoutStyle value)
			{
				fanoutRule.SetState_FanoutStyle(value);
			}))
			{
				return true;
			}
			break;
		case "FanoutDirection":
			if (SetEnumValue(changes, propValue, delegate(TFanoutDirection value)
			{
				fanoutRule.SetState_FanoutDirection(value);
			}))
			{
				return true;
			}
			break;
		// The BGA direction and via mode are separate properties from the general fanout style and
		// direction.
		case "BGAFanoutDirection":
			if (SetEnumValue(changes, propValue, delegate(TBGAFanoutDirection value)
			{
				fanoutRule.SetState_BGAFanoutDirection(value);
			}))
			{
				return true;
			}
			break;
		case "BGAFanoutViaMode":
			if (SetEnumValue(changes, propValue, delegate(TBGAFanoutViaMode value)
			{
				fanoutRule.SetState_BGAFanoutViaMode(value);
			}))
			{
				return true;
			}
			break;
		}
		return false;
	}
}
