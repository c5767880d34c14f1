/*
 * Reports an inline tap as unconnected only when its tapped wire id is Layer2Id.Empty and it has
 * no connected wire ids; a tap that has either one set produces nothing here.
 */
using Melnotro.Har.Validation.CheckEngine;
using Melnotro.Har.Validation.Violations.WiringDiagram;
using Melnotro.Har.WiringDiagram.Design;
using RT_Workspace;

namespace Melnotro.Har.Validation.Checks.WiringDiagram;

public class UnconnectedTapObjectCheck : HarnessWiringDiagramViolationCheck
{
	public UnconnectedTapObjectCheck() : base(TErrorKind.WdiInlineTapTappedWireAndLinksNotSet)
	{
	}

	public override void Visit(HarnessInlineSplice tap)
	{
		if (tap.ConnectedInlineWireId != Sch.Layer2Base.Design.Layer2Id.Empty) return;
		if (tap.ConnectedWiresIds.Count != 0) return;
		AddViolation(new UnconnectedTapObject(tap));
	}
}
