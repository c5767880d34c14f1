/*
 * Applies a changed routing corner style rule property: the corner style enum, or the minimum or
 * maximum setback coordinate. Each case passes its setter to the matching base helper.
 */
namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules
{
	using RT_ClientServerInterface;
	using RT_Comparison.Interfaces;
	using RT_LoggerInterfaces;
	using RT_PCB;

	internal class RuleRoutingCornerStyleChangesApplier : BaseRuleChangesApplier
	{
		public RuleRoutingCornerStyleChangesApplier(IClient client, ILogger? logger = null)
			: base(client, logger)
		{
		}

		public override bool IsSupportedObjectKind(string objectKind)
		{
			return objectKind == "RuleRoutingCornerStyle";
		}

		/// <summary>
		/// Returns false for a rule of another type, for any other property name, or when the
		/// helper reports failure.
		/// </summary>
		public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
		{
			if (rule is not IPCB_RoutingCornerStyleRule routingRule)
			{
				return false;
			}

			switch (propValue.GetName())
			{
				case "RoutingCornerStyle":
					if (SetEnumValue<TCornerStyle>(changes, propValue,
						value => routingRule.SetState_Style(value)))
					{
						return true;
					}
					break;
				// The two setbacks are separate coordinates. They are written independently, with
				// no check here that min stays below max.
				case "MinSetBack":
					if (SetCoordValue(changes, propValue,
						value => routingRule.SetState_MinSetBack(value)))
					{
						return true;
					}
					break;
				case "MaxSetBack":
					if (SetCoordValue(changes, propValue,
						value => routingRule.SetState_MaxSetBack(value)))
					{
						return true;
					}
					break;
			}

			return false;
		}
	}
}
