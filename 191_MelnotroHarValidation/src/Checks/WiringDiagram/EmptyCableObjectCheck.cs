/*
 * Reports each harness cable whose connected wire id list is empty; a cable with any wire raises
 * nothing here.
 */
using Melnotro.Har.Validation.Violations.WiringDiagram;

namespace Melnotro.Har.Validation.Checks.WiringDiagram;

public class EmptyCableObjectCheck : HarnessWiringDiagramViolationCheck
{
	public EmptyCableObjectCheck()
		: base(new TErrorKind[1]
		{
			TErrorKind.HarnessEmptyCableObject
		})
	{
	}

	public override void Visit(HarnessCable cable)
	{
		if (cable.ConnectedWiresIds.Count == 0)
		{
			AddViolation(new EmptyCableObject(cable));
		}
	}
}
