/*
 * Reports a compound wire as unsynchronized whenever its NeedsSync flag is set; compound wires
 * with the flag clear yield nothing.
 */
using Melnotro.Har.Validation.CheckEngine;
using Melnotro.Har.Validation.Violations.WiringDiagram;
using Melnotro.Har.WiringDiagram.Design;
using RT_Workspace;

namespace Melnotro.Har.Validation.Checks.WiringDiagram;

public class UnsynchronizedWireCheck : HarnessWiringDiagramViolationCheck
{
	public UnsynchronizedWireCheck() : base(TErrorKind.WdiBundleNotSynchronized)
	{
	}

	public override void Visit(HarnessCompoundWire compoundWire)
	{
		if (!compoundWire.NeedsSync) return;
		AddViolation(new UnsynchronizedWire(compoundWire));
	}
}
