/*
 * Applies the single PlaneClearance property of a power plane clearance rule by passing it through
 * the base coordinate helper to SetState_Clearance.
 */
namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules
{
	using RT_ClientServerInterface;
	using RT_Comparison.Interfaces;
	using RT_LoggerInterfaces;
	using RT_PCB;

	internal class RulePowerPlaneClearanceChangesApplier : BaseRuleChangesApplier
	{
		public RulePowerPlaneClearanceChangesApplier(IClient client, ILogger? logger = null)
			: base(client, logger)
		{
		}

		public override bool IsSupportedObjectKind(string objectKind)
		{
			return objectKind == "RulePowerPlaneClearance";
		}

		/// <summary>
		/// Gives false for a rule of another type, for any other property name, or when
		/// SetCoordValue reports failure.
		/// </summary>
		public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
		{
			if (rule is not IPCB_PowerPlaneClearanceRule clearanceRule)
			{
				return false;
			}

			switch (propValue.GetName())
			{
				case "PlaneClearance":
					if (SetCoordValue(changes, propValue,
						value => clearanceRule.SetState_Clearance(value)))
					{
						return true;
					}
					break;
			}

			return false;
		}
	}
}
