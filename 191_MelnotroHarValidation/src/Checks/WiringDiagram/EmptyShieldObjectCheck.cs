/*
 * Reports shields, including shields with a connection, that have no connected wire ids.
 */
using Melnotro.Har.Validation.Violations.WiringDiagram;

namespace Melnotro.Har.Validation.Checks.WiringDiagram;

public class EmptyShieldObjectCheck : HarnessWiringDiagramViolationCheck
{
	public EmptyShieldObjectCheck()
		: base(new TErrorKind[1]
		{
			TErrorKind.HarnessEmptyShieldObject
		})
	{
	}

	public override void Visit(HarnessShield shield)
	{
		if (shield.ConnectedWiresIds.Count == 0)
		{
			AddViolation(new EmptyShieldObject(shield));
		}
	}

	public override void Visit(HarnessShieldWithConnection shield)
	{
		// A shield with a connection is checked by the plain shield rule through this cast.
		Visit((HarnessShield)shield);
	}
}
