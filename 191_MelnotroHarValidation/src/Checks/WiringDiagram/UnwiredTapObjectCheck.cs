/*
 * Reports an inline tap whose tapped wire id is Layer2Id.Empty while it still has connected wires,
 * the case that the unconnected-tap and unnecessary-tap checks leave out.
 */
using Melnotro.Har.Validation.CheckEngine;
using Melnotro.Har.Validation.Violations.WiringDiagram;
using Melnotro.Har.WiringDiagram.Design;
using RT_Workspace;
using Layer2Id = Melnotro.Sch.Layer2Base.Design.Layer2Id;

namespace Melnotro.Har.Validation.Checks.WiringDiagram;

public class UnwiredTapObjectCheck : HarnessWiringDiagramViolationCheck
{
	public UnwiredTapObjectCheck() : base(TErrorKind.WdiInlineTapWireSetTappedWireNotSet)
	{
	}

	public override void Visit(HarnessInlineSplice tap)
	{
		if (tap.ConnectedInlineWireId != Layer2Id.Empty) return;
		if (tap.ConnectedWiresIds.Count == 0) return;
		AddViolation(new UnwiredTapObject(tap));
	}
}
