/*
 * Works out which ends of one port count as connected and returns None, Origin, Extremity or Both.
 * A masked port is always None. Each end's connection link is first tested for plain net
 * connectivity. It is tested again for bus or signal-harness connectivity when the port carries
 * grouped signals or neither end matched as a net. A link holding only empty connections is judged
 * instead by the objects that touch it directly, through the private helper.
 */
using System.Collections.Immutable;
using System.Linq;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.ObjectPooling;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Extensions;
using Melnotro.Sch.Core.Utils;
using Rt_Schematic;

namespace Melnotro.Sch.Core.Model.ScrapCompile;

public static class PortsConnectedEndsCalculator
{
	public static TPortConnectedEnd Calculate(Port port, SchematicData schematic)
	{
		if (schematic.IsMasked(port))
		{
			return TPortConnectedEnd.ePortConnectedEnd_None;
		}
		bool carriesGroupedSignals = port.Signals.Value.IsBusSignalsLabel() || port.IsHarnessTypeDefined();
		PinBase originPin;
		PinBase extremityPin;
		// Orientation decides which pin is the origin: pin 1 for a vertical port, pin 2 otherwise.
		if (port.IsVertical())
		{
			originPin = port.GetPin1();
			extremityPin = port.GetPin2();
		}
		else
		{
			originPin = port.GetPin2();
			extremityPin = port.GetPin1();
		}
		ConnectionLink originLink = schematic.GetConnectionLink(originPin.GetConnectionId());
		ConnectionLink extremityLink = schematic.GetConnectionLink(extremityPin.GetConnectionId());
		bool originMasked = originLink.IsMasked(schematic);
		bool extremityMasked = extremityLink.IsMasked(schematic);
		bool originOnlyEmpty = originLink.ContainsOnlyEmptyConnections(schematic.CoreObjectProvider);
		bool extremityOnlyEmpty = extremityLink.ContainsOnlyEmptyConnections(schematic.CoreObjectProvider);
		bool originConnected = false;
		bool extremityConnected = false;
		if (!carriesGroupedSignals)
		{
			// A non-masked end is a net end if its link has real connections of net type, or, when
			// its link has only empty connections, if a non-bus object touches it directly.
			originConnected = !originMasked && ((!originOnlyEmpty && originLink.Is(ConnectionType.eNet)) || (originOnlyEmpty && IsPortEndDirectlyConnectedToValidObject(originLink, port, schematic, lookForBusOrHarnessObjects: false)));
			extremityConnected = !extremityMasked && ((!extremityOnlyEmpty && extremityLink.Is(ConnectionType.eNet)) || (extremityOnlyEmpty && IsPortEndDirectlyConnectedToValidObject(extremityLink, port, schematic, lookForBusOrHarnessObjects: false)));
		}
		// This pass overwrites both flags. For a bus or harness port, only bus or harness matches
		// count. A plain port reaches this pass only when neither end matched as a net, so it can
		// still be reported as attached to a bus or harness.
		if (carriesGroupedSignals || (!originConnected && !extremityConnected))
		{
			originConnected = !originMasked && ((!originOnlyEmpty && originLink.ConnectionsType.OneOf(ConnectionType.eBus, ConnectionType.eSignalHarness)) || (originOnlyEmpty && IsPortEndDirectlyConnectedToValidObject(originLink, port, schematic, lookForBusOrHarnessObjects: true)));
			extremityConnected = !extremityMasked && ((!extremityOnlyEmpty && extremityLink.ConnectionsType.OneOf(ConnectionType.eBus, ConnectionType.eSignalHarness)) || (extremityOnlyEmpty && IsPortEndDirectlyConnectedToValidObject(extremityLink, port, schematic, lookForBusOrHarnessObjects: true)));
		}
		if (originConnected)
		{
			if (extremityConnected)
			{
				return TPortConnectedEnd.ePortConnectedEnd_Both;
			}
			return TPortConnectedEnd.ePortConnectedEnd_Origin;
		}
		if (extremityConnected)
		{
			return TPortConnectedEnd.ePortConnectedEnd_Extremity;
		}
		return TPortConnectedEnd.ePortConnectedEnd_None;
	}

	/// <summary>
	/// Tells whether an end whose link has only empty connections touches an object of the wanted
	/// kind: bus or harness objects when lookForBusOrHarnessObjects is true, and plain objects
	/// otherwise. Active net labels are checked first, then connected pins, and directive objects
	/// only in the plain search. Pooled collections go back when the scope is disposed at exit.
	/// </summary>
	private static bool IsPortEndDirectlyConnectedToValidObject(ConnectionLink portEndConnectionLink, Port port, SchematicData schematic, bool lookForBusOrHarnessObjects)
	{
		using PooledObjectsReturnScope scope = new PooledObjectsReturnScope();
		foreach (NetLabel netLabel in portEndConnectionLink.GetNetLabelsActive(schematic, withoutRepetition: true, in scope))
		{
			if (netLabel.Signals.Value.IsBusSignalsLabel())
			{
				if (lookForBusOrHarnessObjects)
				{
					return true;
				}
			}
			else if (!lookForBusOrHarnessObjects)
			{
				return true;
			}
		}
		foreach (PinBase pin in portEndConnectionLink.GetConnectedPins(schematic, in scope))
		{
			// A pin owned by something other than a port is skipped only if masked. A port's pin
			// is skipped if it belongs to the port being evaluated or to a masked port.
			if (!(pin.OwnerObject is Port otherPort))
			{
				if (schematic.IsMasked(pin))
				{
					continue;
				}
			}
			else
			{
				// Without this, the evaluated port's own pin on this link would make the end look
				// connected.
				if (otherPort.Id == port.Id)
				{
					continue;
				}
				if (schematic.IsMasked(otherPort))
				{
					continue;
				}
			}
			if (pin.Signals.Value.IsBusSignalsLabel() || HarnessTypeUtils.HasDefinedHarnessType(pin, true))
			{
				if (lookForBusOrHarnessObjects)
				{
					return true;
				}
			}
			else if (!lookForBusOrHarnessObjects)
			{
				return true;
			}
		}
		if (!lookForBusOrHarnessObjects)
		{
			// Any active directive object on the link counts as a plain connection; the bus search
			// falls through to false.
			return portEndConnectionLink.GetDirectiveObjectsActive(schematic, withoutRepetition: true, in scope).Any();
		}
		return false;
	}
}
