/*
 * Applies changed properties to a room, handled here as a confinement constraint whose kind string
 * is "RuleConfinementConstraint". Layer, lock flags and kind go through base helpers. Geometry is
 * rebuilt from JSON held in the property's metadata and attached as a new region.
 */
namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules
{
	using RT_ClientServerInterface;
	using RT_Comparison.Interfaces;
	using RT_LoggerInterfaces;
	using RT_PCB;

	internal class RuleRoomDefinitionChangesApplier : BaseRuleChangesApplier
	{
		public RuleRoomDefinitionChangesApplier(IClient client, ILogger? logger = null)
			: base(client, logger)
		{
		}

		public override bool IsSupportedObjectKind(string objectKind)
		{
			return objectKind == "RuleConfinementConstraint";
		}

		/// <summary>
		/// Builds a new region from the client, fills its outline from the JSON string, and
		/// attaches it to the room. When filling fails it returns false before SetRegion, so this
		/// method leaves the room's region unchanged.
		/// </summary>
		private bool SetRoomGeometry(IPCB_ConfinementConstraint roomRule, string jsonGeometryStr)
		{
			var outline = TeldeZa.Helpers.EdpHelper.CreatePrimitive(Client, TObjectId.eRegionObject) as IPCB_Region;

			if (!CommonHelper.SetGeometryFromJsonString(outline, Client, jsonGeometryStr))
			{
				return false;
			}

			TeldeZa.Helpers.EdpHelper.SetRegion(roomRule, outline);

			return true;
		}

		public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
		{
			if (rule is not IPCB_ConfinementConstraint roomRule)
			{
				return false;
			}

			switch (propValue.GetName())
			{
				// ChangeLayer supplies the layer value, which is converted with ToV6_Layer before
				// it becomes the constraint layer.
				case "RoomLayer":
					if (ChangeLayer(changes, propValue,
						value => roomRule.SetState_ConstraintLayer(TeldeZa.Helpers.EdpHelper.ToV6_Layer(value))))
					{
						return true;
					}
					break;
				// The flag is inverted: RoomLocked true sets Moveable false, and false sets
				// Moveable true.
				case "RoomLocked":
					if (SetBoolValue(changes, propValue,
						value => roomRule.SetState_Moveable(!value)))
					{
						return true;
					}
					break;
				case "LockComponents":
					if (SetBoolValue(changes, propValue,
						value => roomRule.SetState_LockComponents(value)))
					{
						return true;
					}
					break;
				case "RoomKind":
					if (SetEnumValue<TConfinementStyle>(changes, propValue,
						value => roomRule.SetState_Kind(value)))
					{
						return true;
					}
					break;
				// Geometry is read from GetMetadata, not GetValue, because the JSON outline is
				// carried there.
				case "Geometry":
					if (SetRoomGeometry(roomRule, propValue.GetMetadata()))
					{
						return true;
					}
					break;
			}

			return false;
		}
	}
}
