/*
 * Flags shields, including shields with a connection, that hold exactly one wire id, and passes
 * the wire found in the shield's own document to the violation.
 */
using System.Linq;
using Melnotro.Har.Validation.Violations.WiringDiagram;

namespace Melnotro.Har.Validation.Checks.WiringDiagram;

public class ShieldWithOnlyOneElementCheck : HarnessWiringDiagramViolationCheck
{
	public ShieldWithOnlyOneElementCheck()
		: base(new TErrorKind[1]
		{
			TErrorKind.HarnessShieldWithOnlyOneElement
		})
	{
	}

	public override void Visit(HarnessShield shield)
	{
		if (shield.ConnectedWiresIds.Count == 1)
		{
			// OfType drops ids that do not resolve to a HarnessWire, so this may be empty.
			IEnumerable<HarnessWire> wires = (from id in shield.ConnectedWiresIds
				select Project.GetDocumentByFilePath(shield.GetOwnerDocumentFilePath()).GetCoreCanvasObject(id)).OfType<HarnessWire>();
			AddViolation(new ShieldWithOnlyOneElement(shield, wires));
		}
	}

	public override void Visit(HarnessShieldWithConnection shield)
	{
		Visit((HarnessShield)shield);
	}
}
