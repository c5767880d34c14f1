/*
 * Writes the enforce flag of a layer pairs rule from a boolean property value, serving the object
 * kind RuleLayerPair.
 */
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules;

internal class RuleLayerPairsChangesApplier : BaseRuleChangesApplier
{
	public RuleLayerPairsChangesApplier(IClient client, ILogger logger = null)
		: base(client, logger)
	{
	}

	public override bool IsSupportedObjectKind(string objectKind)
	{
		return objectKind == "RuleLayerPair";
	}

	public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
	{
		if (!(rule is IPCB_LayerPairsRule layerPairsRule))
		{
			return false;
		}
		// Only EnforceLayerPairs is handled, and SetBoolValue's result becomes the return value.
		if (propValue.GetName() == "EnforceLayerPairs" && SetBoolValue(changes, propValue, delegate(bool value)
		{
			layerPairsRule.SetState_EnforceLayerPairs(value);
		}))
		{
			return true;
		}
		return false;
	}
}
