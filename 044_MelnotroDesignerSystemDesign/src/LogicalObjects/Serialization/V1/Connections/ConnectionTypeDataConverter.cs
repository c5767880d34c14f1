/*
 * Translates connection types in both directions, between the TSdConnectionType values and the
 * serialized ConnectionTypeData values. The five kinds Direct, Wire, WireGroup, Cable and Harness
 * map one to one. Any other value throws NotImplementedException rather than falling back to a
 * default.
 */
using RT_SystemDesign.ECO;
using System;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1.Connections
{
    internal static class ConnectionTypeDataConverter
    {
        internal static ConnectionTypeData FromObject(TSdConnectionType obj)
        {
            // Used when saving; sdctWire becomes ConnectionTypeData.Wire, for example.
            return obj switch
            {
                TSdConnectionType.sdctDirect => ConnectionTypeData.Direct,
                TSdConnectionType.sdctWire => ConnectionTypeData.Wire,
                TSdConnectionType.sdctWireGroup => ConnectionTypeData.WireGroup,
                TSdConnectionType.sdctCable => ConnectionTypeData.Cable,
                TSdConnectionType.sdctHarness => ConnectionTypeData.Harness,
                _ => throw new NotImplementedException(nameof(FromObject))
            };
        }

        /// <summary>
        /// Exact inverse of FromObject, so a supported value that is converted one way and then
        /// back comes out unchanged.
        /// </summary>
        internal static TSdConnectionType ToObject(ConnectionTypeData data)
        {
            return data switch
            {
                ConnectionTypeData.Direct => TSdConnectionType.sdctDirect,
                ConnectionTypeData.Wire => TSdConnectionType.sdctWire,
                ConnectionTypeData.WireGroup => TSdConnectionType.sdctWireGroup,
                ConnectionTypeData.Cable => TSdConnectionType.sdctCable,
                ConnectionTypeData.Harness => TSdConnectionType.sdctHarness,
                _ => throw new NotImplementedException(nameof(ToObject))
            };
        }
    }
}
