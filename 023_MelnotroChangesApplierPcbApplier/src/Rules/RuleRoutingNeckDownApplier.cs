/*
 * Applies the NeckDownMaxLength property of a routing neck-down rule. SetWidthValue receives the
 * rule's board and a callback that writes each layer's value into the rule's MaxLength object.
 */
namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules
{
	using RT_ClientServerInterface;
	using RT_Comparison.Interfaces;
	using RT_LoggerInterfaces;
	using RT_PCB;

	internal class RuleRoutingNeckDownApplier : BaseRuleChangesApplier
	{
		public RuleRoutingNeckDownApplier(IClient client, ILogger? logger = null)
			: base(client, logger)
		{
		}

		public override bool IsSupportedObjectKind(string objectKind)
		{
			return objectKind == "RuleRoutingNeckDown";
		}

		public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
		{
			if (rule is not IPCB_RoutingNeckDownRule neckDown)
			{
				return false;
			}

			switch (propValue.GetName())
			{
				case "NeckDownMaxLength":
					// The callback fetches MaxLength from the rule and calls SetData on it with
					// each layer and value that SetWidthValue supplies.
					if (SetWidthValue(changes, propValue, neckDown.GetState_Board(),
						(layer, value) => neckDown.GetState_MaxLength().SetData(layer, value)))
					{
						return true;
					}
					break;
			}

			return false;
		}
	}
}
