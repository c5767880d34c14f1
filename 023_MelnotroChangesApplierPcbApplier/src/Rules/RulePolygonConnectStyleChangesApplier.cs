/*
 * Applies one changed property from a comparison difference to a polygon connect style rule. The
 * property name picks both the setting and the primitive type it targets. A name with no prefix
 * targets eConnectPrimitive_PolyOrCopper, and the THPad., SMDPad. and Via. prefixes target
 * ePolyTHPad, ePolySMDPad and ePolyVia. Each case passes a setter lambda to a typed base helper
 * (enum, coordinate or int), and the method returns true only when that helper reports success.
 */
namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules
{
	using RT_ClientServerInterface;
	using RT_Comparison.Interfaces;
	using RT_LoggerInterfaces;
	using RT_PCB;

	internal class RulePolygonConnectStyleChangesApplier : BaseRuleChangesApplier
	{
		public RulePolygonConnectStyleChangesApplier(IClient client, ILogger? logger = null)
			: base(client, logger)
		{
		}

		/// <summary>
		/// Compares the kind string exactly and case-sensitively, so a null or differently cased
		/// kind gives false.
		/// </summary>
		public override bool IsSupportedObjectKind(string objectKind)
		{
			return objectKind == "RulePolygonConnectStyle";
		}

		/// <summary>
		/// Returns false without touching the rule in three cases: the rule is not a polygon
		/// connect style rule, the name is none of the twenty handled here, or the chosen helper
		/// reports failure.
		/// </summary>
		public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
		{
			if (rule is not IPCB_PolygonConnectStyleRule connectStyleRule)
			{
				return false;
			}

			// Routing is by exact property name. For example, "Via.ReliefAirGap" sends a
			// coordinate through SetCoordValue to SetState_ReliefAirGapByType with ePolyVia.
			switch (propValue.GetName())
			{
				case "PolygonConnectStyle":
					// Connect style and relief angle go through SetEnumValue with their own enum
					// types, so each needs the matching type argument.
					if (SetEnumValue<TPlaneConnectStyle>(changes, propValue,
						value => connectStyleRule.SetState_ConnectStyleByType(TPolygonConnectPrimitiveType.eConnectPrimitive_PolyOrCopper, value)))
					{
						return true;
					}
					break;
				case "ReliefAngle":
					if (SetEnumValue<TPolygonReliefAngle>(changes, propValue,
						value => connectStyleRule.SetState_PolygonReliefAngleByType(TPolygonConnectPrimitiveType.eConnectPrimitive_PolyOrCopper, value)))
					{
						return true;
					}
					break;
				// Conductor width and air gap are coordinates, so they go through SetCoordValue
				// rather than the int helper.
				case "ReliefConductorWidth":
					if (SetCoordValue(changes, propValue,
						value => connectStyleRule.SetState_ReliefConductorWidthByType(TPolygonConnectPrimitiveType.eConnectPrimitive_PolyOrCopper, value)))
					{
						return true;
					}
					break;
				case "ReliefAirGap":
					if (SetCoordValue(changes, propValue,
						value => connectStyleRule.SetState_ReliefAirGapByType(TPolygonConnectPrimitiveType.eConnectPrimitive_PolyOrCopper, value)))
					{
						return true;
					}
					break;
				// Relief entries is a plain count and goes through SetIntValue.
				case "ReliefEntries":
					if (SetIntValue(changes, propValue,
						value => connectStyleRule.SetState_ReliefEntriesByType(TPolygonConnectPrimitiveType.eConnectPrimitive_PolyOrCopper, value)))
					{
						return true;
					}
					break;
				// The THPad block repeats the five unprefixed cases with only the primitive type
				// changed. A new setting must be added to all four blocks to cover every primitive
				// type.
				case "THPad.PolygonConnectStyle":
					if (SetEnumValue<TPlaneConnectStyle>(changes, propValue,
						value => connectStyleRule.SetState_ConnectStyleByType(TPolygonConnectPrimitiveType.ePolyTHPad, value)))
					{
						return true;
					}
					break;
				case "THPad.ReliefAngle":
					if (SetEnumValue<TPolygonReliefAngle>(changes, propValue,
						value => connectStyleRule.SetState_PolygonReliefAngleByType(TPolygonConnectPrimitiveType.ePolyTHPad, value)))
					{
						return true;
					}
					break;
				case "THPad.ReliefConductorWidth":
					if (SetCoordValue(changes, propValue,
						value => connectStyleRule.SetState_ReliefConductorWidthByType(TPolygonConnectPrimitiveType.ePolyTHPad, value)))
					{
						return true;
					}
					break;
				case "THPad.ReliefAirGap":
					if (SetCoordValue(changes, propValue,
						value => connectStyleRule.SetState_ReliefAirGapByType(TPolygonConnectPrimitiveType.ePolyTHPad, value)))
					{
						return true;
					}
					break;
				case "THPad.ReliefEntries":
					if (SetIntValue(changes, propValue,
						value => connectStyleRule.SetState_ReliefEntriesByType(TPolygonConnectPrimitiveType.ePolyTHPad, value)))
					{
						return true;
					}
					break;
				// SMD pad settings use ePolySMDPad and otherwise match the THPad block.
				case "SMDPad.PolygonConnectStyle":
					if (SetEnumValue<TPlaneConnectStyle>(changes, propValue,
						value => connectStyleRule.SetState_ConnectStyleByType(TPolygonConnectPrimitiveType.ePolySMDPad, value)))
					{
						return true;
					}
					break;
				case "SMDPad.ReliefAngle":
					if (SetEnumValue<TPolygonReliefAngle>(changes, propValue,
						value => connectStyleRule.SetState_PolygonReliefAngleByType(TPolygonConnectPrimitiveType.ePolySMDPad, value)))
					{
						return true;
					}
					break;
				case "SMDPad.ReliefConductorWidth":
					if (SetCoordValue(changes, propValue,
						value => connectStyleRule.SetState_ReliefConductorWidthByType(TPolygonConnectPrimitiveType.ePolySMDPad, value)))
					{
						return true;
					}
					break;
				case "SMDPad.ReliefAirGap":
					if (SetCoordValue(changes, propValue,
						value => connectStyleRule.SetState_ReliefAirGapByType(TPolygonConnectPrimitiveType.ePolySMDPad, value)))
					{
						return true;
					}
					break;
				case "SMDPad.ReliefEntries":
					if (SetIntValue(changes, propValue,
						value => connectStyleRule.SetState_ReliefEntriesByType(TPolygonConnectPrimitiveType.ePolySMDPad, value)))
					{
						return true;
					}
					break;
				// Via settings use ePolyVia, the last of the four primitive types handled.
				case "Via.PolygonConnectStyle":
					if (SetEnumValue<TPlaneConnectStyle>(changes, propValue,
						value => connectStyleRule.SetState_ConnectStyleByType(TPolygonConnectPrimitiveType.ePolyVia, value)))
					{
						return true;
					}
					break;
				case "Via.ReliefAngle":
					if (SetEnumValue<TPolygonReliefAngle>(changes, propValue,
						value => connectStyleRule.SetState_PolygonReliefAngleByType(TPolygonConnectPrimitiveType.ePolyVia, value)))
					{
						return true;
					}
					break;
				case "Via.ReliefConductorWidth":
					if (SetCoordValue(changes, propValue,
						value => connectStyleRule.SetState_ReliefConductorWidthByType(TPolygonConnectPrimitiveType.ePolyVia, value)))
					{
						return true;
					}
					break;
				case "Via.ReliefAirGap":
					if (SetCoordValue(changes, propValue,
						value => connectStyleRule.SetState_ReliefAirGapByType(TPolygonConnectPrimitiveType.ePolyVia, value)))
					{
						return true;
					}
					break;
				case "Via.ReliefEntries":
					if (SetIntValue(changes, propValue,
						value => connectStyleRule.SetState_ReliefEntriesByType(TPolygonConnectPrimitiveType.ePolyVia, value)))
					{
						return true;
					}
					break;
			}

			// Reached by unknown names and by helpers that reported failure; both give false.
			return false;
		}
	}
}
