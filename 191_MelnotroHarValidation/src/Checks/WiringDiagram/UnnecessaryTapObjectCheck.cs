/*
 * Reports an inline tap as unnecessary when its tapped wire id is set but no wires are connected
 * to it, the inverse of the unconnected-tap case on the tapped id.
 */
using Melnotro.Har.Validation.CheckEngine;
using Melnotro.Har.Validation.Violations.WiringDiagram;
using Melnotro.Har.WiringDiagram.Design;
using RT_Workspace;

namespace Melnotro.Har.Validation.Checks.WiringDiagram;

public class UnnecessaryTapObjectCheck : HarnessWiringDiagramViolationCheck
{
	public UnnecessaryTapObjectCheck() : base(TErrorKind.WdiInlineTapTappedWireAndWireUnnecessary)
	{
	}

	public override void Visit(HarnessInlineSplice tap)
	{
		if (tap.ConnectedInlineWireId == Sch.Layer2Base.Design.Layer2Id.Empty) return;
		if (tap.ConnectedWiresIds.Count != 0) return;
		AddViolation(new UnnecessaryTapObject(tap));
	}
}
