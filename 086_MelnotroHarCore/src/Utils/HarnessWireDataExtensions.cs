using Melnotro.Har.Core.Design;
using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Har.WiringDiagram.Design.Extensions;
using Melnotro.Sch.Base.MessageBus.Messages;
using System;
using Rt_Schematic;

namespace Melnotro.Har.Core.Utils
{
    /// <summary>
    /// Describes the components and pins at the two ends of a wire. swapEndJunctions reverses which
    /// end counts as "from".
    /// </summary>
    public static class HarnessWireDataExtensions
    {
		public static string GetFromComponentDescription(
			this HarnessWireData wireData,
			bool swapEndJunctions = false)
		{
			// A missing end connection gives an empty string, not null.
			var obj = swapEndJunctions
				? wireData.DataObject.GetEndVertex2ConnectedObject()?.GetOwner()
				: wireData.DataObject.GetEndVertex1ConnectedObject()?.GetOwner();
				
			return GetOwnerComponentName(obj);
		}

		public static string GetFromPinDescription(
			this HarnessWireData wireData,
			bool swapEndJunctions = false)
		{
			var obj = swapEndJunctions
				? wireData.DataObject.GetEndVertex2ConnectedObject()?.GetOwner()
				: wireData.DataObject.GetEndVertex1ConnectedObject()?.GetOwner();
			
			return GetPinName(obj);
		}

		public static string GetToComponentDescription(
			this HarnessWireData wireData,
			bool swapEndJunctions = false)
		{
			var obj = swapEndJunctions
				? wireData.DataObject.GetEndVertex1ConnectedObject()?.GetOwner()
				: wireData.DataObject.GetEndVertex2ConnectedObject()?.GetOwner();

			return GetOwnerComponentName(obj);
		}

		public static string GetToPinDescription(
			this HarnessWireData wireData,
			bool swapEndJunctions = false)
		{
			var obj = swapEndJunctions
				? wireData.DataObject.GetEndVertex1ConnectedObject()?.GetOwner()
				: wireData.DataObject.GetEndVertex2ConnectedObject()?.GetOwner();

			return GetPinName(obj);
		}

		private static string GetOwnerComponentName(ISch_BasicContainer obj)
		{
			if (obj is null)
			{
				return String.Empty;
			}
	
			// Components return their designator text. Splices and shields return their own
			// designator. Anything else returns empty.
			if (obj.GetState_SchBasicContainer() is ISch_Component s_ISch_Component && s_ISch_Component.GetState_ObjectId() == TObjectId.eSchComponent)
			{
				return (s_ISch_Component as ISch_Component)?.GetState_SchDesignator().GetState_Text();
			} else
			{	
				switch(obj.GetState_ObjectId())
				{
					case TObjectId.eHarnessSpliceData:
						return ((ISch_HarnessSpliceData)obj).GetState_Designator();
					case TObjectId.eHarnessShieldData:
						return ((ISch_HarnessShieldData)obj).GetState_Designator();
					default:
						return String.Empty;
				}
			}
		}

		private static string GetPinName(ISch_BasicContainer obj)
		{
			// A null object matches no case and yields empty.
			switch (obj?.GetState_ObjectId())
			{
				case TObjectId.ePin:
					return ((ISch_Pin)obj).GetState_Designator();
				case TObjectId.eHarnessNoConnectData:
					return ((ISch_HarnessNoConnectData)obj).GetState_Designator();

				default:
					return String.Empty;
			}
		}
	}
}
