/*
 * Layout drawing variant of a harness note. Construction and cloning are left entirely to
 * HarnessNoteBase; this class only adds its debugger text and routes itself to the layout drawing
 * objects visitor, doing nothing for other visitors.
 */
using System.Diagnostics;
using Melnotro.Har.Base.Design;
using Melnotro.Har.LayoutDrawing.DesignUtils.Interfaces;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;

namespace Melnotro.Har.LayoutDrawing.Design
{
	public class HarnessLayoutNote : HarnessNoteBase
	{
		public HarnessLayoutNote(Layer2Id id, ISchDataNote dataObject) : base(id, dataObject)
		{
		}

		public HarnessLayoutNote(HarnessLayoutNote harnessNote) : base(harnessNote)
		{
		}

		protected override string DebuggerDisplay => $"HarnessLayoutNote {Id}";

		public override void Accept(IObjectVisitor visitor)
		{
			(visitor as IHarnessLayoutDrawingObjectsVisitor)?.Visit(this);
		}
	}
}
