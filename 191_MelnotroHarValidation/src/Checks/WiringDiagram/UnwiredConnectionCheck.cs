/*
 * Reports a logical signal as an unwired connection whenever its IsFullyConnected property is
 * false, adding one violation for each such signal visited.
 */
using Melnotro.Har.Validation.CheckEngine;
using Melnotro.Har.Validation.Violations.WiringDiagram;
using Melnotro.Har.WiringDiagram.Design;
using RT_Workspace;

namespace Melnotro.Har.Validation.Checks.WiringDiagram;

public class UnwiredConnectionCheck : HarnessWiringDiagramViolationCheck
{
	public UnwiredConnectionCheck() : base(TErrorKind.WdiConnectionNotFullyConnected)
	{
	}

	public override void Visit(HarnessLogicalSignal logicalSignal)
	{
		if (!logicalSignal.IsFullyConnected)
		{
			AddViolation(new UnwiredConnection(logicalSignal));
		}
	}
}
