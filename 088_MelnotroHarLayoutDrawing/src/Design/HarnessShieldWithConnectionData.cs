/*
 * Extends the shield record with the ids of pin wires connected to the shield. It reads them from
 * the same shield data object after the base constructor has filled the shared fields.
 */
using System.Diagnostics;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Har.LayoutDrawing.DesignUtils.Interfaces;
using Melnotro.Har.LayoutDrawing.Design.Interfaces;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Utils;
using System.Collections.Generic;

namespace Melnotro.Har.LayoutDrawing.Design
{
	public class HarnessShieldWithConnectionData : HarnessShieldData, IHarnessShieldWithConnection
	{
		public IReadOnlyList<Layer2Id> ConnectedPinWiresIds { get; }

		protected override string DebuggerDisplay => $"HarnessShieldWithConnectionData {Designator} ({Id})";

		public HarnessShieldWithConnectionData(Layer2Id id, ISchDataHarnessShieldData dataObject) : base(id, dataObject)
		{
			ConnectedPinWiresIds = Layer2Utils.ConvertToConnectedObjectsIds(dataObject.ConnectedPinWiresUniqueIds);
		}

		public HarnessShieldWithConnectionData(HarnessShieldWithConnectionData harnessShieldData) : base(harnessShieldData)
		{
			// The pin wire id list is shared by reference with the source, like the base wire ids.
			ConnectedPinWiresIds = harnessShieldData.ConnectedPinWiresIds;
		}

		/// <summary>
		/// Here this is statically HarnessShieldWithConnectionData, so the call binds to the most
		/// specific Visit overload the non-canvas visitor interface declares for it.
		/// </summary>
		public override void Accept(IObjectVisitor visitor)
		{
			(visitor as IHarnessLayoutDrawingNonCanvasObjectsVisitor)?.Visit(this);
		}
	}
}
