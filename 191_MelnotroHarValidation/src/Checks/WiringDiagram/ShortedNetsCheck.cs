/*
 * Finds component pins that are wired together although they belong to different logical signals,
 * and reports a wire network for each such short. The visits fill a separate collector for each
 * owning document: logical signals group the pins they join, wires and compound wires group the
 * objects they join, and components list their pin ids. Finish checks each document's collector on
 * its own, so wiring between two documents is never compared.
 */
using System.Linq;
using Melnotro.Har.Core.DesignExtensions;
using Melnotro.Har.Validation.Violations.WiringDiagram;

namespace Melnotro.Har.Validation.Checks.WiringDiagram;

public class ShortedNetsCheck : HarnessWiringDiagramViolationCheck
{
	private class DataCollector
	{
		public MultiMapFast<Layer2Id, HarnessLogicalSignal> Signals { get; } = new MultiMapFast<Layer2Id, HarnessLogicalSignal>();

		public MultiMapFast<Layer2Id, HarnessWire> Wires { get; } = new MultiMapFast<Layer2Id, HarnessWire>();

		public Dictionary<Layer2Id, HashSet<Layer2Id>> Connections { get; } = new Dictionary<Layer2Id, HashSet<Layer2Id>>();

		public Dictionary<Layer2Id, HashSet<Layer2Id>> SignalConnections { get; } = new Dictionary<Layer2Id, HashSet<Layer2Id>>();

		public List<HarnessLogicalSignal> SolvedSignals { get; } = new List<HarnessLogicalSignal>();

		public HashSet<Layer2Id> Connectors { get; } = new HashSet<Layer2Id>();
	}

	private Dictionary<string, DataCollector> collectors = new Dictionary<string, DataCollector>();

	public ShortedNetsCheck()
		: base(new TErrorKind[1]
		{
			TErrorKind.HarnessShortedNets
		})
	{
	}

	/// <summary>
	/// Joins two ids and spreads each side's set to every member of the other, so the sets grow
	/// into the whole group, the id itself included. Example: joining A-B gives A and B the set
	/// {A,B}; joining B-C then gives A, B and C the set {A,B,C}. The self entry lets a pin's own id
	/// drop out of the short search later.
	/// </summary>
	private void RegisterConnection(Dictionary<Layer2Id, HashSet<Layer2Id>> map, Layer2Id end1Id, Layer2Id end2Id)
	{
		map.GetOrCreate(end1Id).Add(end2Id);
		map.GetOrCreate(end2Id).Add(end1Id);
		foreach (Layer2Id pinNext in map[end1Id].ToList())
		{
			map[pinNext].Add(end2Id);
			map[pinNext].AddRange(map[end2Id]);
			map[end2Id].Add(pinNext);
		}
		foreach (Layer2Id pinNext in map[end2Id].ToList())
		{
			map[pinNext].Add(end1Id);
			map[pinNext].AddRange(map[end1Id]);
			map[end1Id].Add(pinNext);
		}
	}

	public override void Visit(HarnessLogicalSignal signal)
	{
		string filePath = signal.GetOwnerDocumentFilePath();
		if (signal.IsFullyConnected)
		{
			collectors.GetOrCreate(filePath).SolvedSignals.Add(signal);
		}
		collectors.GetOrCreate(filePath).Signals.Add(signal.EndJunction1ConnectedPinId, signal);
		collectors.GetOrCreate(filePath).Signals.Add(signal.EndJunction2ConnectedPinId, signal);
		if (signal.EndJunction1ConnectedPinId != Layer2Id.Empty && signal.EndJunction2ConnectedPinId != Layer2Id.Empty)
		{
			RegisterConnection(collectors.GetOrCreate(filePath).SignalConnections, signal.EndJunction1ConnectedPinId, signal.EndJunction2ConnectedPinId);
		}
		else
		{
			// An open end joins nothing, but the connected pin still carries a signal.
			foreach (Layer2Id pinId in new[] { signal.EndJunction1ConnectedPinId, signal.EndJunction2ConnectedPinId }.Where((Layer2Id id) => id != Layer2Id.Empty))
			{
				collectors.GetOrCreate(filePath).SignalConnections.GetOrCreate(pinId);
			}
		}
	}

	public override void Visit(HarnessWire wire)
	{
		// Wires with an open end and segments of a compound wire are left out; compound wires are
		// taken whole with no end check.
		if (wire.EndJunction1ConnectedObjectId != Layer2Id.Empty && wire.EndJunction2ConnectedObjectId != Layer2Id.Empty && !Project.PartialWiresCollector.IsWirePartOfCompoundWire(wire.Id))
		{
			VisitInternal(wire);
		}
	}

	public override void Visit(HarnessCompoundWire compoundWire)
	{
		VisitInternal(compoundWire);
	}

	private void VisitInternal(HarnessWire wire)
	{
		string filePath = wire.GetOwnerDocumentFilePath();
		collectors.GetOrCreate(filePath).Wires.Add(wire.EndJunction1ConnectedObjectId, wire);
		collectors.GetOrCreate(filePath).Wires.Add(wire.EndJunction2ConnectedObjectId, wire);
		// Each inline splice on the wire joins the groups of both ends and also indexes the wire.
		foreach (Layer2Id inlineSplicesId in wire.ConnectedInlineSplicesIds)
		{
			collectors.GetOrCreate(filePath).Wires.Add(inlineSplicesId, wire);
			RegisterConnection(collectors.GetOrCreate(filePath).Connections, wire.EndJunction1ConnectedObjectId, inlineSplicesId);
			RegisterConnection(collectors.GetOrCreate(filePath).Connections, wire.EndJunction2ConnectedObjectId, inlineSplicesId);
		}
		RegisterConnection(collectors.GetOrCreate(filePath).Connections, wire.EndJunction1ConnectedObjectId, wire.EndJunction2ConnectedObjectId);
	}

	public override void Visit(HarnessComponent component)
	{
		foreach (HarnessPin pin in component.Pins)
		{
			// Only component pins count as endpoints of a short; splice and other object ids are
			// filtered out by this set.
			collectors.GetOrCreate(component.GetOwnerDocumentFilePath()).Connectors.Add(pin.Id);
		}
	}

	public override void Finish()
	{
		collectors.Values.ForEach(CheckViolations);
	}

	private void CheckViolations(DataCollector collector)
	{
		if (collector.SolvedSignals.Count == 0)
		{
			return;
		}
		HashSet<Layer2Id> skipFrom = new HashSet<Layer2Id>();
		foreach (HarnessLogicalSignal signal in collector.SolvedSignals)
		{
			Layer2Id connectedTo = signal.EndJunction2ConnectedPinId;
			Layer2Id connectedFrom = signal.EndJunction1ConnectedPinId;
			// A pin whose wired group was already reported is not reported again.
			if (skipFrom.Contains(connectedTo))
			{
				continue;
			}
			HashSet<Layer2Id> result = collector.SignalConnections[connectedTo];
			if (!collector.Connections.TryGetValue(connectedTo, out var connectors))
			{
				continue;
			}
			// Keeps wired ids that are component pins outside this signal's own pin group and
			// carry some signal. Example: S1 joins P1-P2, S2 joins P3-P4, and a wire joins P2-P3;
			// P2's wired group {P2,P3} minus S1's {P1,P2} leaves P3, which carries S2, so a short
			// is found.
			List<Layer2Id> pins = (from pinId in connectors.Intersect(collector.Connectors).Except(result)
				where collector.SignalConnections.ContainsKey(pinId)
				select pinId).ToList();
			if (!pins.Any())
			{
				continue;
			}
			// The whole wired group is marked before a wire is looked up, so it stays skipped even
			// if no wire is found below.
			skipFrom.AddRange(connectors.Where((Layer2Id pinId) => collector.SignalConnections.ContainsKey(pinId)));
			// The network starts from a wire at the end 2 pin, else at the end 1 pin; if there is
			// neither, nothing is reported.
			if ((!collector.Wires.TryGetValue(connectedTo, out var wires) && !collector.Wires.TryGetValue(connectedFrom, out wires)) || wires.FirstOrDefault() is not HarnessWire wire)
			{
				continue;
			}
			HarnessWireNetwork segmentsNetwork = new HarnessWireNetwork(wire, true);
			AddViolation(new ShortedNets(segmentsNetwork));
		}
	}
}
