/*
 * Flags each splice holding exactly one wire id, and passes the wire found for that id in the
 * splice's own document to the violation.
 */
using System.Linq;
using Melnotro.Har.Validation.Violations.WiringDiagram;

namespace Melnotro.Har.Validation.Checks.WiringDiagram;

public class SpliceWithOnlyOneWireCheck : HarnessWiringDiagramViolationCheck
{
	public SpliceWithOnlyOneWireCheck()
		: base(new TErrorKind[1]
		{
			TErrorKind.HarnessSpliceWithOnlyOneWire
		})
	{
	}

	public override void Visit(HarnessSplice splice)
	{
		if (splice.ConnectedWiresIds.Count == 1)
		{
			// OfType drops ids that do not resolve to a HarnessWire, so this may be empty.
			IEnumerable<HarnessWire> wires = (from id in splice.ConnectedWiresIds
				select Project.GetDocumentByFilePath(splice.GetOwnerDocumentFilePath()).GetCoreCanvasObject(id)).OfType<HarnessWire>();
			AddViolation(new SpliceWithOnlyOneWire(splice, wires));
		}
	}
}
