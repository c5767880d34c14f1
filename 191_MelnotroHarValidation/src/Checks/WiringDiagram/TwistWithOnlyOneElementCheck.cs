/*
 * Flags a harness twist whose ConnectedWiresIds holds exactly one id, and reports it together with
 * the wires that this id resolves to in the twist's owner document.
 */
using System.Linq;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Validation.CheckEngine;
using Melnotro.Har.Validation.Violations.WiringDiagram;
using Melnotro.Har.WiringDiagram.Design;
using RT_Workspace;

namespace Melnotro.Har.Validation.Checks.WiringDiagram;

public class TwistWithOnlyOneElementCheck : HarnessWiringDiagramViolationCheck
{
	public TwistWithOnlyOneElementCheck() : base(TErrorKind.WdiTwistBraidJacketGroupNoObjects)
	{
	}

	public override void Visit(HarnessTwist twist)
	{
		if (twist.ConnectedWiresIds.Count != 1) return;

		// OfType drops any resolved object that is not a HarnessWire, so the violation is still
		// added even when the wire sequence is empty.
		var connectedWires = twist.ConnectedWiresIds
			.Select(id => Project.GetDocumentByFilePath(twist.GetOwnerDocumentFilePath()).GetCoreCanvasObject(id))
			.OfType<HarnessWire>();
		AddViolation(new TwistWithOnlyOneElement(twist, connectedWires));
	}
}
