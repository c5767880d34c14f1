/*
 * Maps each host connection type to the matching logical connection class and takes the new
 * connection's id from the supplied callback.
 */
using System;
using RT_SystemDesign.ECO;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections
{
    /// <summary>
    /// A new logical connection of the kind of the host's connection type.
    /// </summary>
    internal static class ConnectionFactory
    {
        /// <summary>
        /// getId is called only in the branch that is chosen, so an unsupported type throws
        /// NotSupportedException without consuming an id. For sdctWire it is called once, and the
        /// WireConnection gets that id.
        /// </summary>
        internal static LogicalConnection CreateObject(TSdConnectionType connectionType, Func<int> getId)
        {
            switch (connectionType)
            {
                case TSdConnectionType.sdctDirect:
                    return new DirectConnection(getId());
                case TSdConnectionType.sdctWire:
                    return new WireConnection(getId());
                case TSdConnectionType.sdctWireGroup:
                    return new WireGroupConnection(getId());
                case TSdConnectionType.sdctCable:
                    return new CableConnection(getId());
                case TSdConnectionType.sdctHarness:
                    return new HarnessConnection(getId());
                default:
                    throw new NotSupportedException($"Connection type {connectionType} is not supported");
            }
        }
    }
}
