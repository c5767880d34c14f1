/*
 * Extension methods that describe the two ends of a wire. The From side reads end vertex 1 and the
 * To side reads end vertex 2, and swapEndJunctions exchanges them. The owner of the object
 * connected at that end becomes either a component, splice or shield designator, or a pin or
 * no-connect designator. A missing connection or any other owner kind gives an empty string.
 */
using Melnotro.Har.Core.Design;
using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Har.WiringDiagram.Design.Extensions;
using Melnotro.Sch.Base.MessageBus.Messages;
using System;
using Rt_Schematic;

namespace Melnotro.Har.Core.Utils
{
    public static class HarnessWireDataExtensions
    {
		public static string GetFromComponentDescription(
			this HarnessWireData wireData,
			bool swapEndJunctions = false)
		{
			var owner = swapEndJunctions
				? wireData.DataObject.GetEndVertex2ConnectedObject()?.GetOwner()
				: wireData.DataObject.GetEndVertex1ConnectedObject()?.GetOwner();
				
			return GetOwnerComponentName(owner);
		}

		public static string GetFromPinDescription(
			this HarnessWireData wireData,
			bool swapEndJunctions = false)
		{
			var owner = swapEndJunctions
				? wireData.DataObject.GetEndVertex2ConnectedObject()?.GetOwner()
				: wireData.DataObject.GetEndVertex1ConnectedObject()?.GetOwner();
			
			return GetPinName(owner);
		}

		public static string GetToComponentDescription(
			this HarnessWireData wireData,
			bool swapEndJunctions = false)
		{
			var owner = swapEndJunctions
				? wireData.DataObject.GetEndVertex1ConnectedObject()?.GetOwner()
				: wireData.DataObject.GetEndVertex2ConnectedObject()?.GetOwner();

			return GetOwnerComponentName(owner);
		}

		public static string GetToPinDescription(
			this HarnessWireData wireData,
			bool swapEndJunctions = false)
		{
			var owner = swapEndJunctions
				? wireData.DataObject.GetEndVertex1ConnectedObject()?.GetOwner()
				: wireData.DataObject.GetEndVertex2ConnectedObject()?.GetOwner();

			return GetPinName(owner);
		}

		/// <summary>
		/// A schematic component is recognised only when its container state is ISch_Component with
		/// id eSchComponent. Otherwise the owner's own id selects splice or shield, and anything
		/// else returns empty.
		/// </summary>
		private static string GetOwnerComponentName(ISch_BasicContainer owner)
		{
			if (owner is null)
			{
				return String.Empty;
			}
	
			if (owner.GetState_SchBasicContainer() is ISch_Component component && component.GetState_ObjectId() == TObjectId.eSchComponent)
			{
				return component.GetState_SchDesignator().GetState_Text();
			} else
			{	
				switch(owner.GetState_ObjectId())
				{
					case TObjectId.eHarnessSpliceData:
						return ((ISch_HarnessSpliceData)owner).GetState_Designator();
					case TObjectId.eHarnessShieldData:
						return ((ISch_HarnessShieldData)owner).GetState_Designator();
					default:
						return String.Empty;
				}
			}
		}

		private static string GetPinName(ISch_BasicContainer owner)
		{
			// A null owner makes the switch value null, which falls to the default case and gives
			// an empty name.
			switch (owner?.GetState_ObjectId())
			{
				case TObjectId.ePin:
					return ((ISch_Pin)owner).GetState_Designator();
				case TObjectId.eHarnessNoConnectData:
					return ((ISch_HarnessNoConnectData)owner).GetState_Designator();

				default:
					return String.Empty;
			}
		}
	}
}
