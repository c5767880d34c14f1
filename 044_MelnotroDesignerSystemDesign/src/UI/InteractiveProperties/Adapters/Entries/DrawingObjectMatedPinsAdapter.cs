/*
 * Adapts a physical-connection wrapper for a mated-pin property entry. The wrapper's first and
 * last pins are captured once, in the constructor. GetMatedPin and GetAvailablePins return
 * key/value pairs whose keys are object ids and whose values are display text. For wire
 * connections the choices are the connection's wires; otherwise they are the pins the wrapper
 * offers as last pins. A sentinel pair with key -1 heads the choice list and is returned when
 * nothing is mated, and SetMatedPin writes the chosen key back to the wrapper's MatedObjectId.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.PhysicalConnections;
using Melnotro.Designer.SystemDesign.Services.Compare;
using Melnotro.Designer.SystemDesign.UI.DataWrappers.PhysicalConnectionWrapper;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Converters;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Rt_SystemDesign;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.Entries;

public class DrawingObjectMatedPinsAdapter : DrawingObjectSupplementalAdapter<PhysicalConnectionWrapper>, IDrawingObjectMatedPinMap
{
    /// <summary>
    /// Key of the sentinel entry; SetMatedPin stores it like any other key, so choosing "No Mated
    /// Pin" sets MatedObjectId to -1.
    /// </summary>
    private const int EmptyId = -1;
    private static readonly KeyValuePair EmptyPin = new KeyValuePair { Key = EmptyId, Value = "No Mated Pin" };

    /// <summary>
    /// Both pins are read from the wrapper only at construction, so later changes to its FirstPin
    /// or LastPin are not seen here.
    /// </summary>
    private readonly Pin fromPin;
    private readonly Pin toPin;
    private readonly PhysicalConnectionWrapperBase netWrapper;
    private readonly LogicalConnection connection;

    public DrawingObjectMatedPinsAdapter(PhysicalConnectionWrapperBase netWrapper, LogicalConnection logicalConnection,
        ItemsHostDrawingDocumentItem host) : base(host)
    {
        this.netWrapper = netWrapper;
        fromPin = netWrapper.FirstPin;
        toPin = netWrapper.LastPin;
        connection = logicalConnection;
    }

    public string FromPinName => fromPin?.Name ?? string.Empty;

    public Pin Pin => fromPin;

    public Pin MatedPin => toPin;

    public string GetPin()
    {
        return PinDescriptionConverter.ConvertTo(fromPin);
    }

    public object GetMatedPin()
    {
        // For a wire connection the mated object is the wire on the from pin, not the last pin; if
        // that physical connection is not a Wire, the sentinel is returned.
        if (ConnectionHelper.IsWire(connection))
        {
            return PinHelper.GetPhysicalConnection(fromPin) is Wire wire
                ? new KeyValuePair { Key = wire.Id, Value = PinDescriptionConverter.ConvertToMatedWire(wire, connection) }
                : EmptyPin;
        }

        // For other connections the mated object is the captured last pin, or the sentinel when
        // there is none.
        return toPin != null
            ? new KeyValuePair { Key = toPin.Id, Value = PinDescriptionConverter.ConvertToMated(toPin, connection) }
            : EmptyPin;
    }

    public void SetMatedPin(object item)
    {
        if (item == null)
        {
            return;
        }

        // The item must be a pair from GetMatedPin or GetAvailablePins; another type fails this
        // cast.
        var pair = (KeyValuePair)item;
        var newId = pair.Key;
        // Assigns only on a change, so reselecting the current entry leaves the wrapper untouched.
        if (netWrapper.MatedObjectId != newId)
        {
            netWrapper.MatedObjectId = newId;
        }
    }

    public KeyValuePair[] GetAvailablePins()
    {
        IEnumerable<KeyValuePair> pairs = null;

        if (ConnectionHelper.IsWire(connection))
        {
            pairs = ConnectionHelper.GetPhysicalConnections(connection)
                .OfType<Wire>()
                .Select(wire =>
                    new KeyValuePair
                    {
                        Key = wire.Id, Value = PinDescriptionConverter.ConvertToMatedWire(wire, connection),
                    });
        }
        else if (ConnectionHelper.IsHarnessOrCable(connection))
        {
            pairs = netWrapper.GetAvailablePinsAsLast().Select(pin =>
                new KeyValuePair { Key = pin.Id, Value = PinDescriptionConverter.ConvertToMated(pin, connection) });
        }
        else
        {
            pairs = netWrapper.GetAvailablePinsAsLast().Select(pin =>
                new KeyValuePair { Key = pin.Id, Value = PinDescriptionConverter.ConvertToMated(pin, connection) });
        }

        // Sorting may take extra time depending on the NET (Wire) list size
        var alphanumericComparator = new AlphanumericComparator();
        // The list is sorted by display text first, and the sentinel is then inserted at index 0,
        // so it stays first whatever its text.
        var orderedPairs = pairs.OrderBy(p => p.Value, alphanumericComparator).ToList();
        orderedPairs.Insert(0, EmptyPin);

        return orderedPairs.ToArray();
    }

    public bool ComparePin(IDrawingObjectMatedPinMap other)
    {
        if (other is not DrawingObjectMatedPinsAdapter adapter)
        {
            return false;
        }

        // Adapters match on the from pin alone; mated pin and connection are not compared.
        return Pin.Equals(adapter.Pin);
    }
}
