/*
 * Reports a splice as unconnected when its ConnectedWiresIds collection is empty; a splice with
 * one or more ids yields no violation.
 */
using Melnotro.Har.Validation.CheckEngine;
using Melnotro.Har.Validation.Violations.WiringDiagram;
using Melnotro.Har.WiringDiagram.Design;
using RT_Workspace;

namespace Melnotro.Har.Validation.Checks.WiringDiagram;

public class UnconnectedSpliceObjectCheck : HarnessWiringDiagramViolationCheck
{
	public UnconnectedSpliceObjectCheck() : base(TErrorKind.WdiSpliceNoWires)
	{
	}

	public override void Visit(HarnessSplice splice)
	{
		if (splice.ConnectedWiresIds.Count != 0) return;
		AddViolation(new UnconnectedSpliceObject(splice));
	}
}
