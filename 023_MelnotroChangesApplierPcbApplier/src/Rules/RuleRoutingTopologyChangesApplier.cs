/*
 * Applies the NetTopology property of a routing topology rule by passing the value through the
 * TNetTopology enum helper to SetState_Topology.
 */
namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules
{
	using RT_ClientServerInterface;
	using RT_Comparison.Interfaces;
	using RT_LoggerInterfaces;
	using RT_PCB;

	internal class RuleRoutingTopologyChangesApplier : BaseRuleChangesApplier
	{
		public RuleRoutingTopologyChangesApplier(IClient client, ILogger? logger = null)
			: base(client, logger)
		{
		}

		public override bool IsSupportedObjectKind(string objectKind)
		{
			return objectKind == "RuleRoutingTopology";
		}

		/// <summary>
		/// Returns false for a rule of another type, for any other property name, or when
		/// SetEnumValue reports failure.
		/// </summary>
		public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
		{
			if (rule is not IPCB_RoutingTopologyRule routingRule)
			{
				return false;
			}

			switch (propValue.GetName())
			{
				case "NetTopology":
					if (SetEnumValue<TNetTopology>(changes, propValue,
						value => routingRule.SetState_Topology(value)))
					{
						return true;
					}
					break;
			}

			return false;
		}
	}
}
