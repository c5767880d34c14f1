/*
 * Applies one changed property to a routing via style rule. There are six coordinate limits
 * (minimum, maximum and preferred for both hole size and via size) and the UseViaTemplates flag.
 * Each case passes its setter to the matching base helper and returns true only on success.
 */
namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules
{
	using RT_ClientServerInterface;
	using RT_Comparison.Interfaces;
	using RT_LoggerInterfaces;
	using RT_PCB;

	internal class RuleRoutingViaStyleChangesApplier : BaseRuleChangesApplier
	{
		public RuleRoutingViaStyleChangesApplier(IClient client, ILogger? logger = null)
			: base(client, logger)
		{
		}

		public override bool IsSupportedObjectKind(string objectKind)
		{
			return objectKind == "RuleRoutingViaStyle";
		}

		/// <summary>
		/// Returns false for a rule of another type, for any unlisted name, or when the helper
		/// reports failure.
		/// </summary>
		public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
		{
			if (rule is not IPCB_RoutingViaStyleRule routingRule)
			{
				return false;
			}

			switch (propValue.GetName())
			{
				// Hole size properties map to the ...HoleWidth setters, and the plain size
				// properties map to the ...Width setters.
				case "MinHoleSize":
					if (SetCoordValue(changes, propValue,
						value => routingRule.SetState_MinHoleWidth(value)))
					{
						return true;
					}
					break;
				case "MaxHoleSize":
					if (SetCoordValue(changes, propValue,
						value => routingRule.SetState_MaxHoleWidth(value)))
					{
						return true;
					}
					break;
				// "PreferredHoleSize" maps to SetState_PreferedHoleWidth, and "PreferredSize" maps
				// to SetState_PreferedWidth.
				case "PreferredHoleSize":
					if (SetCoordValue(changes, propValue,
						value => routingRule.SetState_PreferedHoleWidth(value)))
					{
						return true;
					}
					break;
				// Each limit is written on its own, with no check here that min, preferred and max
				// stay in order.
				case "MinSize":
					if (SetCoordValue(changes, propValue,
						value => routingRule.SetState_MinWidth(value)))
					{
						return true;
					}
					break;
				case "MaxSize":
					if (SetCoordValue(changes, propValue,
						value => routingRule.SetState_MaxWidth(value)))
					{
						return true;
					}
					break;
				case "PreferredSize":
					if (SetCoordValue(changes, propValue,
						value => routingRule.SetState_PreferedWidth(value)))
					{
						return true;
					}
					break;
				// The only flag in this rule, passed through SetBoolValue.
				case "UseViaTemplates":
					if (SetBoolValue(changes, propValue,
						value => routingRule.SetState_UseViaTemplates(value)))
					{
						return true;
					}
					break;
			}

			return false;
		}
	}
}
