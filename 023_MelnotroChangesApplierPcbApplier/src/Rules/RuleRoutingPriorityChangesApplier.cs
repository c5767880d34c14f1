/*
 * Applies the RoutingPriority property of a routing priority rule by passing the value through
 * SetIntValue to SetState_RoutingPriority.
 */
namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules
{
	using RT_ClientServerInterface;
	using RT_Comparison.Interfaces;
	using RT_LoggerInterfaces;
	using RT_PCB;

	internal class RuleRoutingPriorityChangesApplier : BaseRuleChangesApplier
	{
		public RuleRoutingPriorityChangesApplier(IClient client, ILogger? logger = null)
			: base(client, logger)
		{
		}

		public override bool IsSupportedObjectKind(string objectKind)
		{
			return objectKind == "RuleRoutingPriority";
		}

		/// <summary>
		/// Returns false for a rule of another type, for any other property name, or when
		/// SetIntValue reports failure.
		/// </summary>
		public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
		{
			if (rule is not IPCB_RoutingPriorityRule routingRule)
			{
				return false;
			}

			switch (propValue.GetName())
			{
				case "RoutingPriority":
					if (SetIntValue(changes, propValue,
						value => routingRule.SetState_RoutingPriority(value)))
					{
						return true;
					}
					break;
			}

			return false;
		}
	}
}
