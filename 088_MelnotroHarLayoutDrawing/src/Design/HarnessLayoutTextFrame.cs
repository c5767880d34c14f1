using System.Diagnostics;
using Melnotro.Har.Base.Design;
using Melnotro.Har.LayoutDrawing.DesignUtils.Interfaces;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;

namespace Melnotro.Har.LayoutDrawing.Design
{
	/// <summary>
	/// Layout-drawing text frame; data handling lives in the shared base.
	/// </summary>
	public class HarnessLayoutTextFrame : HarnessTextFrameBase
	{
		public HarnessLayoutTextFrame(Layer2Id id, ISchDataTextFrame dataObject) : base(id, dataObject)
		{
		}

		public HarnessLayoutTextFrame(HarnessLayoutTextFrame harnessTextFrame) : base(harnessTextFrame)
		{
		}

		protected override string DebuggerDisplay => $"HarnessLayoutTextFrame {Id}";

		/// <summary>
		/// Visitors without the layout drawing interface silently skip the text frame.
		/// </summary>
		public override void Accept(IObjectVisitor visitor)
		{
			(visitor as IHarnessLayoutDrawingObjectsVisitor)?.Visit(this);
		}
	}
}
