/*
 * Reports a splice as unnecessary when it has exactly two connected ids, both ids resolve to
 * wires, and the wires' Gauge parameter values match ignoring case.
 */
using System.Linq;
using Melnotro.Har.Validation.CheckEngine;
using Melnotro.Har.Validation.Violations.WiringDiagram;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Base.Utils;
using RT_Workspace;

namespace Melnotro.Har.Validation.Checks.WiringDiagram;

public class UnnecessarySpliceCheck : HarnessWiringDiagramViolationCheck
{
	public UnnecessarySpliceCheck() : base(TErrorKind.WdiSpliceWithTwoBundles)
	{
	}

	public override void Visit(HarnessSplice splice)
	{
		if (splice.ConnectedWiresIds.Count != 2) return;

		// Resolved ids that are not a HarnessWire are dropped, and the splice is skipped unless
		// both ids resolve to wires.
		var wires = splice.ConnectedWiresIds
			.Select(id => Project.GetDocumentByFilePath(splice.GetOwnerDocumentFilePath()).GetCoreCanvasObject(id))
			.OfType<HarnessWire>().ToList();
		if (wires.Count != 2) return;
		// FirstOrDefault takes the first parameter whose name equals Gauge in any letter case, and
		// ?. gives null when no such parameter exists.
		var wireGauge1 = wires[0].Parameters.FirstOrDefault(p => p.Name.EqualsIgnoreCase("Gauge"))?.Value;
		var wireGauge2 = wires[1].Parameters.FirstOrDefault(p => p.Name.EqualsIgnoreCase("Gauge"))?.Value;
		// For example, gauges "20" and "20" flag the splice, while "20" and "22" leave it
		// unreported.
		if (wireGauge1.EqualsIgnoreCase(wireGauge2))
		{
			AddViolation(new UnnecessarySplice(splice, wires));
		}
	}
}
