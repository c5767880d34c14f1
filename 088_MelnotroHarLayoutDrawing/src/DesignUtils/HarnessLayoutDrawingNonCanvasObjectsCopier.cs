/*
 * Copies non-canvas harness data objects through the visitor interface. Each Visit overload builds
 * a new object of the visited type with its copy constructor and stores it in ObjectCopy,
 * replacing any earlier copy. Read ObjectCopy right after a visit; it stays null until the first
 * one. The separate inline-splice and shield-with-connection overloads build those subtypes rather
 * than their base types.
 */
using Melnotro.Har.Base.Design;
using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Har.LayoutDrawing.DesignUtils.Interfaces;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;

namespace Melnotro.Har.LayoutDrawing.DesignUtils
{
	public class HarnessLayoutDrawingNonCanvasObjectsCopier : IHarnessLayoutDrawingNonCanvasObjectsVisitor
	{
		public CoreNonCanvasObject ObjectCopy { get; private set; }

		public void Visit(HarnessWireData harnessWireData)
		{
			ObjectCopy = new HarnessWireData(harnessWireData);
		}

		public void Visit(HarnessSpliceData harnessSpliceData)
		{
			ObjectCopy = new HarnessSpliceData(harnessSpliceData);
		}

		public void Visit(HarnessInlineSpliceData harnessInlineSpliceData)
		{
			ObjectCopy = new HarnessInlineSpliceData(harnessInlineSpliceData);
		}

		public void Visit(HarnessNoConnectData harnessNoConnectData)
		{
			ObjectCopy = new HarnessNoConnectData(harnessNoConnectData);
		}

		public void Visit(HarnessShieldWithConnectionData harnessShieldWithConnectionData)
		{
			ObjectCopy = new HarnessShieldWithConnectionData(harnessShieldWithConnectionData);
		}

		public void Visit(HarnessShieldData harnessShieldData)
		{
			ObjectCopy = new HarnessShieldData(harnessShieldData);
		}

		public void Visit(HarnessTwistData harnessTwistData)
		{
			ObjectCopy = new HarnessTwistData(harnessTwistData);
		}

		public void Visit(HarnessCableData harnessCableData)
		{
			ObjectCopy = new HarnessCableData(harnessCableData);
		}
	}
}
