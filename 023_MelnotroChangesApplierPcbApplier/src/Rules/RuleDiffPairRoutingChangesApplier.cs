/*
 * Writes differential pair routing rule properties. Impedances are read as doubles, widths and
 * gaps per layer through SetWidthValue, and the uncoupled length as a coordinate. A false return
 * signals that a name was not handled or its value was rejected.
 */
using Basic;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules;

internal class RuleDiffPairRoutingChangesApplier : BaseRuleChangesApplier
{
	public RuleDiffPairRoutingChangesApplier(IClient client, ILogger logger = null)
		: base(client, logger)
	{
	}

	public override bool IsSupportedObjectKind(string objectKind)
	{
		return objectKind == "RuleDifferentialPairsRouting";
	}

	public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
	{
		// Any rule that is not a differential pairs routing rule is refused with false.
		if (!(rule is IPCB_DifferentialPairsRoutingRule diffPairRoutingRule))
		{
			return false;
		}
		// Names are matched exactly; anything not listed returns false.
		switch (propValue.GetName())
		{
		case "UseImpedanceProfile":
			if (SetBoolValue(changes, propValue, delegate(bool value)
			{
				diffPairRoutingRule.SetState_ImpedanceDriven(value);
			}))
			{
				return true;
			}
			break;
		// The profile id is taken from the property's metadata rather than its value. It is set
		// unconditionally and always reports success, unlike every other case.
		case "ImpedanceProfile":
			diffPairRoutingRule.SetState_ImpedanceProfileId(propValue.GetMetadata());
			return true;
		// MinImpedance, MaxImpedance and PreferredImpedance are doubles; PreferredImpedance is
		// stored through SetState_FavoredImpedance.
		case "MinImpedance":
			if (SetDoubleValue(changes, propValue, delegate(double value)
			{
				diffPairRoutingRule.SetState_MinImpedance(value);
			}))
			{
				return true;
			}
			break;
		case "MaxImpedance":
			if (SetDoubleValue(changes, propValue, delegate(double value)
			{
				diffPairRoutingRule.SetState_MaxImpedance(value);
			}))
			{
				return true;
			}
			break;
		case "PreferredImpedance":
			if (SetDoubleValue(changes, propValue, delegate(double value)
			{
				diffPairRoutingRule.SetState_FavoredImpedance(value);
			}))
			{
				return true;
			}
			break;
		// Width and gap cases pass the rule's board to SetWidthValue, whose delegate receives a
		// layer together with the value, so each property is written per layer.
		case "MinWidth":
			if (SetWidthValue(changes, propValue, diffPairRoutingRule.GetState_Board(), delegate(TV7_Layer layer, int value)
			{
				diffPairRoutingRule.SetState_MinWidth(layer, value);
			}))
			{
				return true;
			}
			break;
		case "MaxWidth":
			if (SetWidthValue(changes, propValue, diffPairRoutingRule.GetState_Board(), delegate(TV7_Layer layer, int value)
			{
				diffPairRoutingRule.SetState_MaxWidth(layer, value);
			}))
			{
				return true;
			}
			break;
		// Preferred width and gap map onto the setters spelled SetState_PreferedWidth and
		// SetState_PreferedGap.
		case "PreferredWidth":
			if (SetWidthValue(changes, propValue, diffPairRoutingRule.GetState_Board(), delegate(TV7_Layer layer, int value)
			{
				diffPairRoutingRule.SetState_PreferedWidth(layer, value);
			}))
			{
				return true;
			}
			break;
		case "MinGap":
			if (SetWidthValue(changes, propValue, diffPairRoutingRule.GetState_Board(), delegate(TV7_Layer layer, int value)
			{
				diffPairRoutingRule.SetState_MinGap(layer, value);
			}))
			{
				return true;
			}
			break;
		case "MaxGap":
			if (SetWidthValue(changes, propValue, diffPairRoutingRule.GetState_Board(), delegate(TV7_Layer layer, int value)
			{
				diffPairRoutingRule.SetState_MaxGap(layer, value);
			}))
			{
				return true;
			}
			break;
		case "PreferredGap":
			if (SetWidthValue(changes, propValue, diffPairRoutingRule.GetState_Board(), delegate(TV7_Layer layer, int value)
			{
				diffPairRoutingRule.SetState_PreferedGap(layer, value);
			}))
			{
				return true;
			}
			break;
		// The maximum uncoupled length is a single coordinate, not a per-layer value.
		case "MaxUncoupledLength":
			if (SetCoordValue(changes, propValue, delegate(int value)
			{
				diffPairRoutingRule.SetState_MaxUncoupledLength(value);
			}))
			{
				return true;
			}
			break;
		}
		return false;
	}
}
