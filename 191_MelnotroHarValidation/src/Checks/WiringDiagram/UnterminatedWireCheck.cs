/*
 * Reports a plain wire as unterminated when either of its end junctions has no connected object,
 * and skips wires that the PartialWiresCollector counts as part of a compound wire.
 */
using Melnotro.Har.Validation.CheckEngine;
using Melnotro.Har.Validation.Violations.WiringDiagram;
using Melnotro.Har.WiringDiagram.Design;
using RT_Workspace;
using Layer2Id = Melnotro.Sch.Layer2Base.Design.Layer2Id;

namespace Melnotro.Har.Validation.Checks.WiringDiagram;

public class UnterminatedWireCheck : HarnessWiringDiagramViolationCheck
{
	public UnterminatedWireCheck() : base(TErrorKind.WdiBranchNoEndJunction)
	{
	}

	public override void Visit(HarnessWire wire)
	{
		if (Project.PartialWiresCollector.IsWirePartOfCompoundWire(wire.Id)) return;
		if (wire.EndJunction1ConnectedObjectId == Layer2Id.Empty || wire.EndJunction2ConnectedObjectId == Layer2Id.Empty)
		{
			AddViolation(new UnterminatedWire(wire));
		}
	}

	/// <summary>
	/// The empty body means this check adds nothing for compound wires.
	/// </summary>
	public override void Visit(HarnessCompoundWire compoundWire)
	{
	}
}
