/*
 * Maps property values onto a component clearance rule. Each known property name is routed through
 * a typed helper that parses the value and calls a setter delegate on the rule.
 */
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules;

internal class RuleComponentClearanceChangesApplier : BaseRuleChangesApplier
{
	public RuleComponentClearanceChangesApplier(IClient client, ILogger logger = null)
		: base(client, logger)
	{
	}

	public override bool IsSupportedObjectKind(string objectKind)
	{
		return objectKind == "RuleComponentClearance";
	}

	public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
	{
		// A rule of any other type is refused with false, and nothing is written.
		if (!(rule is IPCB_ComponentClearanceConstraint clearanceRule))
		{
			return false;
		}
		// Names are matched exactly; an unknown name, or a helper that rejects the value, falls
		// through to false.
		switch (propValue.GetName())
		{
		case "HorizontalClearance":
			// HorizontalClearance is written through SetState_Gap, while VerticalClearance has its
			// own setter.
			if (SetCoordValue(changes, propValue, delegate(int value)
			{
				clearanceRule.SetState_Gap(value);
			}))
			{
				return true;
			}
			break;
		case "VerticalClearance":
			if (SetCoordValue(changes, propValue, delegate(int value)
			{
				clearanceRule.SetState_VerticalGap(value);
			}))
			{
				return true;
			}
			break;
		case "ShowDistances":
			if (SetBoolValue(changes, propValue, delegate(bool value)
			{
				clearanceRule.SetState_ShowDistances(value);
			}))
			{
				return true;
			}
			break;
		case "DoNotCheckWithout3DBody":
			if (SetBoolValue(changes, propValue, delegate(bool value)
			{
				clearanceRule.SetState_DoNotCheckWithout3DBody(value);
			}))
			{
				return true;
			}
			break;
		case "CheckByComponentBoundary":
			if (SetBoolValue(changes, propValue, delegate(bool value)
			{
				clearanceRule.SetState_CheckComponentBoundary(value);
			}))
			{
				return true;
			}
			break;
		}
		return false;
	}
}
