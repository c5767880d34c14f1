/*
 * Reports a shield with connection as unwired when its ConnectedPinWiresIds collection is empty; a
 * single connected pin wire id is enough to avoid the violation.
 */
using Melnotro.Har.Validation.CheckEngine;
using Melnotro.Har.Validation.Violations.WiringDiagram;
using Melnotro.Har.WiringDiagram.Design;
using RT_Workspace;

namespace Melnotro.Har.Validation.Checks.WiringDiagram;

public class UnwiredShieldConnectionCheck : HarnessWiringDiagramViolationCheck
{
	public UnwiredShieldConnectionCheck() : base(TErrorKind.WdiShieldNoConnection)
	{
	}

	public override void Visit(HarnessShieldWithConnection shield)
	{
		if (shield.ConnectedPinWiresIds.Count == 0)
		{
			AddViolation(new UnwiredShieldConnection(shield));
		}
	}
}
