/*
 * Flags each harness cable holding exactly one wire id, and hands the wire found for that id in
 * the cable's own document to the violation.
 */
using System.Linq;
using Melnotro.Har.Validation.Violations.WiringDiagram;

namespace Melnotro.Har.Validation.Checks.WiringDiagram;

public class CableWithOnlyOneElementCheck : HarnessWiringDiagramViolationCheck
{
	public CableWithOnlyOneElementCheck()
		: base(new TErrorKind[1]
		{
			TErrorKind.HarnessCableWithOnlyOneElement
		})
	{
	}

	public override void Visit(HarnessCable cable)
	{
		if (cable.ConnectedWiresIds.Count == 1)
		{
			// OfType drops ids that do not resolve to a HarnessWire, so this may be empty.
			IEnumerable<HarnessWire> wires = (from id in cable.ConnectedWiresIds
				select Project.GetDocumentByFilePath(cable.GetOwnerDocumentFilePath()).GetCoreCanvasObject(id)).OfType<HarnessWire>();
			AddViolation(new CableWithOnlyOneElement(cable, wires));
		}
	}
}
