/*
 * Turns a connection type into the kind of physical connection it uses, and builds new physical or
 * internal connections with ids drawn from the supplied getId function.
 */
using System;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Nets;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.PhysicalConnections;
using RT_SystemDesign.ECO;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Editing.ConnectionEditing;

internal static class PhysicalConnectionFactory
{
    /// <summary>
    /// Direct, cable and harness connections use pin-to-pin physical connections, and wire and
    /// wire-group connections use wires. Any other type throws NotImplementedException.
    /// </summary>
    internal static PhysicalConnectionType GetPhysicalConnectionTypeByConnectionType(TSdConnectionType connectionType)
    {
        switch (connectionType)
        {
            case TSdConnectionType.sdctDirect:
            case TSdConnectionType.sdctCable:
            case TSdConnectionType.sdctHarness:
                return PhysicalConnectionType.PinToPin;
            case TSdConnectionType.sdctWire:
            case TSdConnectionType.sdctWireGroup:
                return PhysicalConnectionType.Wire;
            default:
                throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Draws two ids: the connection's first, then its pin pair's, because the constructor runs
    /// before the object initializer. For example, if getId returns 7 and then 8, the connection
    /// gets 7 and its PinPair gets 8.
    /// </summary>
    internal static PhysicalConnection CreateConnection(TSdConnectionType connectionType, Func<int> getId)
    {
        switch (GetPhysicalConnectionTypeByConnectionType(connectionType))
        {
            case PhysicalConnectionType.PinToPin:
                return new PinToPinConnection(getId()) { PinPair = new PinPair(getId()) };
            case PhysicalConnectionType.Wire:
                return new Wire(getId()) { PinPair = new PinPair(getId()) };
            default:
                throw new NotImplementedException();
        }
    }
    /// <summary>
    /// Only the harness and cable connection types get an internal connection; every other type throws,
    /// including wire and direct.
    /// </summary>
    internal static InternalConnection CreateInternalConnection(TSdConnectionType connectionType, Func<int> getId)
    {
        switch (connectionType)
        { 
            case TSdConnectionType.sdctHarness: 
            case TSdConnectionType.sdctCable:
                // Also draws two ids, the connection's before the pin pair's.
                return new InternalConnection(getId()){PinPair = new PinPair(getId())};
            default:
                throw new NotImplementedException();
        }
    }

}
