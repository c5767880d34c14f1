/*
 * Applies one changed property to a power plane connect style rule. Names with no prefix target
 * eConnectPrimitive_PolyOrCopper, and the Pad. and Via. prefixes target ePlanePad and ePlaneVia.
 * That gives fifteen handled names: five settings for each of three primitive types. This rule
 * uses the TPlaneConnectPrimitiveType enum and has relief expansion where the polygon rule has
 * relief angle. The method returns true only when the typed base helper for the case reports
 * success.
 */
namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules
{
	using RT_ClientServerInterface;
	using RT_Comparison.Interfaces;
	using RT_LoggerInterfaces;
	using RT_PCB;

	internal class RulePowerPlaneConnectStyleChangesApplier : BaseRuleChangesApplier
	{
		public RulePowerPlaneConnectStyleChangesApplier(IClient client, ILogger? logger = null)
			: base(client, logger)
		{
		}

		/// <summary>
		/// Exact, case-sensitive match on the kind string.
		/// </summary>
		public override bool IsSupportedObjectKind(string objectKind)
		{
			return objectKind == "RulePowerPlaneConnectStyle";
		}

		/// <summary>
		/// Returns false for a rule of another type, for any unlisted name, or when a helper
		/// reports failure.
		/// </summary>
		public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
		{
			if (rule is not IPCB_PowerPlaneConnectStyleRule connectStyleRule)
			{
				return false;
			}

			// For example, "Pad.ReliefEntries" sends an int through SetIntValue to
			// SetState_ReliefEntriesByType with ePlanePad.
			switch (propValue.GetName())
			{
				// The connect style enum TPlaneConnectStyle is shared with the polygon rule, but
				// here it is set through SetState_PlaneConnectStyleByType.
				case "PlaneConnectStyle":
					if (SetEnumValue<TPlaneConnectStyle>(changes, propValue,
						value => connectStyleRule.SetState_PlaneConnectStyleByType(TPlaneConnectPrimitiveType.eConnectPrimitive_PolyOrCopper, value)))
					{
						return true;
					}
					break;
				// Relief expansion is a coordinate, so it goes through SetCoordValue like
				// conductor width and air gap.
				case "ReliefExpansion":
					if (SetCoordValue(changes, propValue,
						value => connectStyleRule.SetState_ReliefExpansionByType(TPlaneConnectPrimitiveType.eConnectPrimitive_PolyOrCopper, value)))
					{
						return true;
					}
					break;
				case "ReliefConductorWidth":
					if (SetCoordValue(changes, propValue,
						value => connectStyleRule.SetState_ReliefConductorWidthByType(TPlaneConnectPrimitiveType.eConnectPrimitive_PolyOrCopper, value)))
					{
						return true;
					}
					break;
				case "ReliefAirGap":
					if (SetCoordValue(changes, propValue,
						value => connectStyleRule.SetState_ReliefAirGapByType(TPlaneConnectPrimitiveType.eConnectPrimitive_PolyOrCopper, value)))
					{
						return true;
					}
					break;
				case "ReliefEntries":
					if (SetIntValue(changes, propValue,
						value => connectStyleRule.SetState_ReliefEntriesByType(TPlaneConnectPrimitiveType.eConnectPrimitive_PolyOrCopper, value)))
					{
						return true;
					}
					break;
				// The Pad block repeats the five unprefixed settings with ePlanePad. Keep the
				// three blocks in step when adding a setting.
				case "Pad.PlaneConnectStyle":
					if (SetEnumValue<TPlaneConnectStyle>(changes, propValue,
						value => connectStyleRule.SetState_PlaneConnectStyleByType(TPlaneConnectPrimitiveType.ePlanePad, value)))
					{
						return true;
					}
					break;
				case "Pad.ReliefExpansion":
					if (SetCoordValue(changes, propValue,
						value => connectStyleRule.SetState_ReliefExpansionByType(TPlaneConnectPrimitiveType.ePlanePad, value)))
					{
						return true;
					}
					break;
				case "Pad.ReliefConductorWidth":
					if (SetCoordValue(changes, propValue,
						value => connectStyleRule.SetState_ReliefConductorWidthByType(TPlaneConnectPrimitiveType.ePlanePad, value)))
					{
						return true;
					}
					break;
				case "Pad.ReliefAirGap":
					if (SetCoordValue(changes, propValue,
						value => connectStyleRule.SetState_ReliefAirGapByType(TPlaneConnectPrimitiveType.ePlanePad, value)))
					{
						return true;
					}
					break;
				case "Pad.ReliefEntries":
					if (SetIntValue(changes, propValue,
						value => connectStyleRule.SetState_ReliefEntriesByType(TPlaneConnectPrimitiveType.ePlanePad, value)))
					{
						return true;
					}
					break;
				// The Via block uses ePlaneVia and otherwise matches the Pad block.
				case "Via.PlaneConnectStyle":
					if (SetEnumValue<TPlaneConnectStyle>(changes, propValue,
						value => connectStyleRule.SetState_PlaneConnectStyleByType(TPlaneConnectPrimitiveType.ePlaneVia, value)))
					{
						return true;
					}
					break;
				case "Via.ReliefExpansion":
					if (SetCoordValue(changes, propValue,
						value => connectStyleRule.SetState_ReliefExpansionByType(TPlaneConnectPrimitiveType.ePlaneVia, value)))
					{
						return true;
					}
					break;
				case "Via.ReliefConductorWidth":
					if (SetCoordValue(changes, propValue,
						value => connectStyleRule.SetState_ReliefConductorWidthByType(TPlaneConnectPrimitiveType.ePlaneVia, value)))
					{
						return true;
					}
					break;
				case "Via.ReliefAirGap":
					if (SetCoordValue(changes, propValue,
						value => connectStyleRule.SetState_ReliefAirGapByType(TPlaneConnectPrimitiveType.ePlaneVia, value)))
					{
						return true;
					}
					break;
				case "Via.ReliefEntries":
					if (SetIntValue(changes, propValue,
						value => connectStyleRule.SetState_ReliefEntriesByType(TPlaneConnectPrimitiveType.ePlaneVia, value)))
					{
						return true;
					}
					break;
			}

			// Unknown names and failed helper calls end here with false.
			return false;
		}
	}
}
