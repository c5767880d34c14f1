using System.Collections.Immutable;
using System.Linq;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.ObjectPooling;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Extensions;
using Melnotro.Sch.Core.Utils;
using Rt_Schematic;

namespace Melnotro.Sch.Core.Model.ScrapCompile;

/// <summary>
/// Works out which ends of a port symbol are wired to something valid, as stored on ISchPort's
/// connected-end state.
/// </summary>
public static class PortsConnectedEndsCalculator
{
	public static TPortConnectedEnd Calculate(Port port, SchematicData schematic)
	{
		// A masked port reports no connected ends, whatever its wiring.
		if (schematic.IsMasked(port))
		{
			return TPortConnectedEnd.ePortConnectedEnd_None;
		}
		// True when the port carries grouped signals (a bus label or a defined harness type), so
		// only bus or harness wiring counts for it.
		bool num = port.Signals.Value.IsBusSignalsLabel() || port.IsHarnessTypeDefined();
		PinBase pin;
		PinBase pin2;
		// Pin order depends on orientation, so "entry" and "exit" name different pins for vertical
		// and horizontal ports.
		if (port.IsVertical())
		{
			pin = port.GetPin1();
			pin2 = port.GetPin2();
		}
		else
		{
			pin = port.GetPin2();
			pin2 = port.GetPin1();
		}
		ConnectionLink connectionLink = schematic.GetConnectionLink(pin.GetConnectionId());
		ConnectionLink connectionLink2 = schematic.GetConnectionLink(pin2.GetConnectionId());
		bool num2 = connectionLink.IsMasked(schematic);
		bool flag = connectionLink2.IsMasked(schematic);
		// An end whose link holds only empty connections has no wire type to test, so the objects
		// touching it directly are examined instead.
		bool num3 = connectionLink.ContainsOnlyEmptyConnections(schematic.CoreObjectProvider);
		bool flag2 = connectionLink2.ContainsOnlyEmptyConnections(schematic.CoreObjectProvider);
		bool flag3 = false;
		bool flag4 = false;
		if (!num)
		{
			flag3 = !num2 && ((!num3 && connectionLink.Is(ConnectionType.eNet)) || (num3 && IsPortEndDirectlyConnectedToValidObject(connectionLink, port, schematic, lookForBusOrHarnessObjects: false)));
			flag4 = !flag && ((!flag2 && connectionLink2.Is(ConnectionType.eNet)) || (flag2 && IsPortEndDirectlyConnectedToValidObject(connectionLink2, port, schematic, lookForBusOrHarnessObjects: false)));
		}
		// A single-signal port with neither end on a net falls through to the bus or harness test,
		// so it can still show as connected to grouped wiring.
		if (num || (!flag3 && !flag4))
		{
			flag3 = !num2 && ((!num3 && connectionLink.ConnectionsType.OneOf(ConnectionType.eBus, ConnectionType.eSignalHarness)) || (num3 && IsPortEndDirectlyConnectedToValidObject(connectionLink, port, schematic, lookForBusOrHarnessObjects: true)));
			flag4 = !flag && ((!flag2 && connectionLink2.ConnectionsType.OneOf(ConnectionType.eBus, ConnectionType.eSignalHarness)) || (flag2 && IsPortEndDirectlyConnectedToValidObject(connectionLink2, port, schematic, lookForBusOrHarnessObjects: true)));
		}
		if (flag3)
		{
			if (flag4)
			{
				return TPortConnectedEnd.ePortConnectedEnd_Both;
			}
			return TPortConnectedEnd.ePortConnectedEnd_Origin;
		}
		if (flag4)
		{
			return TPortConnectedEnd.ePortConnectedEnd_Extremity;
		}
		return TPortConnectedEnd.ePortConnectedEnd_None;
	}

	/// <summary>
	/// Checks the objects sitting right on a port end: active net labels, then pins of other
	/// unmasked objects, then, for single signals only, active directives.
	/// </summary>
	private static bool IsPortEndDirectlyConnectedToValidObject(ConnectionLink portEndConnectionLink, Port port, SchematicData schematic, bool lookForBusOrHarnessObjects)
	{
		using PooledObjectsReturnScope scope = new PooledObjectsReturnScope();
		foreach (NetLabel item in portEndConnectionLink.GetNetLabelsActive(schematic, withoutRepetition: true, in scope))
		{
			if (item.Signals.Value.IsBusSignalsLabel())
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
		foreach (PinBase item2 in portEndConnectionLink.GetConnectedPins(schematic, in scope))
		{
			// Pins of non-port objects are skipped when masked, and port pins are skipped when
			// their port is masked.
			if (!(item2.OwnerObject is Port port2))
			{
				if (schematic.IsMasked(item2))
				{
					continue;
				}
			}
			else
			{
				// The port's own pins sit on this link too and must not count as a connection.
				if (port2.Id == port.Id)
				{
					continue;
				}
				if (schematic.IsMasked(port2))
				{
					continue;
				}
			}
			if (item2.Signals.Value.IsBusSignalsLabel() || HarnessTypeUtils.HasDefinedHarnessType(item2, true))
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
		// Directive objects count only for single-signal ends, never for bus or harness ends.
		if (!lookForBusOrHarnessObjects)
		{
			return portEndConnectionLink.GetDirectiveObjectsActive(schematic, withoutRepetition: true, in scope).Any();
		}
		return false;
	}
}
