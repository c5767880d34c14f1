/*
 * Copies placeable layout drawing objects through the visitor interface. Each Visit overload
 * builds a new object of the visited type with its copy constructor and stores it in ObjectCopy,
 * overwriting the previous copy. ObjectCopy is null before any visit, so it is meant to be read
 * after the visit that fills it.
 */
using Melnotro.Har.Base.Design;
using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Har.LayoutDrawing.DesignUtils.Interfaces;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;

namespace Melnotro.Har.LayoutDrawing.DesignUtils
{
	public class HarnessLayoutDrawingObjectsCopier : IHarnessLayoutDrawingObjectsVisitor
	{
		public PlaceableObject ObjectCopy { get; private set; }

		public void Visit(HarnessLayoutComponent harnessComponent)
		{
			ObjectCopy = new HarnessLayoutComponent(harnessComponent);
		}

		public void Visit(HarnessLayoutLabel harnessLayoutLabel)
		{
			ObjectCopy = new HarnessLayoutLabel(harnessLayoutLabel);
		}

		public void Visit(HarnessConnectionPoint harnessConnectionPoint)
		{
			ObjectCopy = new HarnessConnectionPoint(harnessConnectionPoint);
		}

		public void Visit(HarnessBundle harnessBundle)
		{
			ObjectCopy = new HarnessBundle(harnessBundle);
		}

		public void Visit(HarnessLayoutCovering harnessLayoutCovering)
		{
			ObjectCopy = new HarnessLayoutCovering(harnessLayoutCovering);
		}

		public void Visit(HarnessLayoutTextFrame harnessLayoutTextFrame)
		{
			ObjectCopy = new HarnessLayoutTextFrame(harnessLayoutTextFrame);
		}

		public void Visit(HarnessLayoutNote harnessLayoutNote)
		{
			ObjectCopy = new HarnessLayoutNote(harnessLayoutNote);
		}
	}
}
