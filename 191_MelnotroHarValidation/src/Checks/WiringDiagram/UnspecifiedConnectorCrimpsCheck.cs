/*
 * Collects the pins of a component that have at least one connected wire but no crimp entries in
 * any cavity list, and reports all of them in a single violation for that component.
 */
using System.Linq;
using Melnotro.Har.Validation.CheckEngine;
using Melnotro.Har.Validation.Violations.WiringDiagram;
using Melnotro.Har.WiringDiagram.Design;
using RT_Workspace;

namespace Melnotro.Har.Validation.Checks.WiringDiagram;

public class UnspecifiedConnectorCrimpsCheck : HarnessWiringDiagramViolationCheck
{
	public UnspecifiedConnectorCrimpsCheck() : base(TErrorKind.WdiConnectorPinCavityUnspecifiedCrimp)
	{
	}

	public override void Visit(HarnessComponent component)
	{
		var pinsWithUnspecifiedCrimps = component.Pins
			.Where(pin => pin.ConnectedWiresIds.Any())
			.Where(pin => pin.Cavities.Values.Sum(list => list.Count) == 0)
			.ToList();

		if (pinsWithUnspecifiedCrimps.Any())
		{
			AddViolation(new UnspecifiedConnectorCrimps(component, pinsWithUnspecifiedCrimps));
		}
	}
}
