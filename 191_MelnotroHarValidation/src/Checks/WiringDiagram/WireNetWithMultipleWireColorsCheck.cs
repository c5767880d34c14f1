/*
 * Flags wire networks that mix colors, checked at splices with two or more connected ids and at
 * inline taps that have both connected wires and a tapped wire. The resolved wires' colors are
 * collected into a set. More than one distinct color adds a violation that carries the wires and a
 * HarnessWireNetwork seeded from one of them.
 */
using System.Linq;
using Melnotro.Har.Core.DesignExtensions;
using Melnotro.Har.Validation.CheckEngine;
using Melnotro.Har.Validation.Violations.WiringDiagram;
using Melnotro.Har.WiringDiagram.Design;
using NLog;
using RT_Workspace;

namespace Melnotro.Har.Validation.Checks.WiringDiagram;

public class WireNetWithMultipleWireColorsCheck : HarnessWiringDiagramViolationCheck
{
	private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

	public WireNetWithMultipleWireColorsCheck() : base(TErrorKind.WdiWireNetworkWithMultipleColors)
	{
	}

	public override void Visit(HarnessSplice splice)
	{
		if (splice.ConnectedWiresIds.Count <= 1) return;

		var document = Project.GetDocumentByFilePath(splice.GetOwnerDocumentFilePath());
		var wires = splice.ConnectedWiresIds.Select(wireId => document.GetCoreCanvasObject(wireId)).OfType<HarnessWire>()
			.ToList();

		if (wires.Select(wire => wire.Color).ToHashSet().Count > 1)
		{
			// The network is seeded from the first resolved wire in connection order.
			HarnessWireNetwork wireNet = new(wires.First(), false);
			AddViolation(new WireNetWithMultipleWireColors(splice, wires, wireNet));
		}
	}

	public override void Visit(HarnessInlineSplice tap)
	{
		if (tap.ConnectedWiresIds.Count == 0) return;
		if (tap.ConnectedInlineWireId == Sch.Layer2Base.Design.Layer2Id.Empty) return;

		var document = Project.GetDocumentByFilePath(tap.GetOwnerDocumentFilePath());
		var wires = tap.ConnectedWiresIds.Select(wireId => document.GetCoreCanvasObject(wireId)).OfType<HarnessWire>()
			.ToList();
		var colors = wires.Select(wire => wire.Color).ToHashSet();
		if (document.GetCoreCanvasObject(tap.ConnectedInlineWireId) is HarnessWire tappedWire)
		{
			colors.Add(tappedWire.Color);
			// Inserting the tapped wire at index 0 puts it first in the reported list, so it
			// matches the wire that the network is built from.
			wires.Insert(0, tappedWire);
		}
		else
		{
			// When the tapped id does not resolve to a wire, only a warning is logged, and no
			// violation is added even if the connected wires differ in color.
			Logger.Warn($"Wire {tap.ConnectedInlineWireId} connected inline to tap {tap.Designator} is not a Harness Wire");
			return;
		}

		if (colors.Count > 1)
		{
			HarnessWireNetwork wireNet = new(tappedWire, false);
			AddViolation(new WireNetWithMultipleWireColors(tap, wires, wireNet));
		}
	}
}
