/*
 * Reports each harness twist whose connected wire id list is empty; a twist holding any wire
 * passes.
 */
using Melnotro.Har.Validation.Violations.WiringDiagram;

namespace Melnotro.Har.Validation.Checks.WiringDiagram;

public class EmptyTwistObjectCheck : HarnessWiringDiagramViolationCheck
{
	public EmptyTwistObjectCheck()
		: base(new TErrorKind[1]
		{
			TErrorKind.HarnessEmptyTwistObject
		})
	{
	}

	public override void Visit(HarnessTwist twist)
	{
		if (twist.ConnectedWiresIds.Count == 0)
		{
			AddViolation(new EmptyTwistObject(twist));
		}
	}
}
