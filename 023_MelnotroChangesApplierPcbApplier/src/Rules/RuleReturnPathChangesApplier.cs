/*
 * Applies one changed property to a return path rule. Most cases go through a typed base helper
 * (int, bool or enum) and succeed only when it does. ImpedanceProfileId and ReferenceNet take the
 * raw string value directly.
 */
namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules
{
	using RT_ClientServerInterface;
	using RT_Comparison.Interfaces;
	using RT_LoggerInterfaces;
	using RT_PCB;

	internal class RuleReturnPathChangesApplier : BaseRuleChangesApplier
	{
		public RuleReturnPathChangesApplier(IClient client, ILogger? logger = null)
			: base(client, logger)
		{
		}

		public override bool IsSupportedObjectKind(string objectKind)
		{
			return objectKind == "RuleReturnPath";
		}

		/// <summary>
		/// Returns false for a rule of another type, for any unlisted name, or when a helper
		/// reports failure.
		/// </summary>
		public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
		{
			if (rule is not IPCB_ReturnPathRule returnPathRule)
			{
				return false;
			}

			switch (propValue.GetName())
			{
				case "GapLimit":
					if (SetIntValue(changes, propValue,
						value => returnPathRule.SetState_GapLimit(value)))
					{
						return true;
					}
					break;
				// The raw value goes to the setter with no helper or conversion, so this case
				// returns true whenever the name matches.
				case "ImpedanceProfileId":
					returnPathRule.SetState_ImpedanceProfileId(propValue.GetValue());
					return true;
				case "UseAntiPads":
					if (SetBoolValue(changes, propValue,
						value => returnPathRule.SetState_UseAntiPads(value)))
					{
						return true;
					}
					break;
				case "MaxStitchViaDistanceEnabled":
					if (SetBoolValue(changes, propValue,
						value => returnPathRule.SetState_MaxStitchViaDistanceEnabled(value)))
					{
						return true;
					}
					break;
				// The distance is passed through SetIntValue, like GapLimit, not through the
				// coordinate helper.
				case "MaxStitchViaDistance":
					if (SetIntValue(changes, propValue,
						value => returnPathRule.SetState_MaxStitchViaDistance(value)))
					{
						return true;
					}
					break;
				case "ReferenceNetKind":
					if (SetEnumValue<TReferenceNetKind>(changes, propValue,
						value => returnPathRule.SetState_ReferenceNetKind(value)))
					{
						return true;
					}
					break;
				// Like ImpedanceProfileId, the reference net string is set as given and the case
				// always reports success.
				case "ReferenceNet":
					returnPathRule.SetState_ReferenceNet(propValue.GetValue());
					return true;
			}

			return false;
		}
	}
}
