/*
 * Builds an inline-style splice on top of the shared splice data and adds the id of the inline
 * wire it is attached to. It dispatches itself only to visitors of non-canvas layout objects.
 */
using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Har.LayoutDrawing.DesignUtils.Interfaces;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Rt_Schematic;

namespace Melnotro.Har.LayoutDrawing.Design
{
	public class HarnessInlineSpliceData : HarnessSpliceData, IHarnessInlineSplice, IHarnessSplice, IDesignatorOwner
	{
		public Layer2Id ConnectedInlineWireId { get; }

		protected override string DebuggerDisplay => $"HarnessInlineSpliceData ({Id})";

		public HarnessInlineSpliceData(Layer2Id id, ISchDataHarnessSpliceData dataObject)
			: base(id, dataObject, THarnessSpliceStyle.eInline)
		{
			// When the splice touches no inline wire, the wire id is Layer2Id.Empty and the data
			// object's wire id is not read.
			ConnectedInlineWireId = dataObject.IsConnectedToAnyInlineWire() ? new Layer2Id(dataObject.ConnectedInlineWireUniqueId) : Layer2Id.Empty;
		}

		public HarnessInlineSpliceData(HarnessInlineSpliceData harnessInlineSpliceData)
			: base(harnessInlineSpliceData)
		{
			ConnectedInlineWireId = harnessInlineSpliceData.ConnectedInlineWireId;
		}

		/// <summary>
		/// A visitor that lacks the non-canvas layout interface is skipped without error, through
		/// the as-cast and the null-conditional call.
		/// </summary>
		public override void Accept(IObjectVisitor visitor)
		{
			(visitor as IHarnessLayoutDrawingNonCanvasObjectsVisitor)?.Visit(this);
		}
	}
}
