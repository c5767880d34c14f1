using RT_SystemDesign.ECO;
using System;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1.Connections
{
    /// <summary>
    /// Maps the connection type enum both ways between its runtime form and its saved form.
    /// </summary>
    internal static class ConnectionTypeDataConverter
    {
        internal static ConnectionTypeData FromObject(TSdConnectionType obj)
        {
            // Any enum value outside these five throws, so a new type needs an arm in both methods
            // or saving and loading will fail.
            return obj switch
            {
                TSdConnectionType.sdcDirectLine => ConnectionTypeData.Direct,
                TSdConnectionType.sdcWireLine => ConnectionTypeData.Wire,
                TSdConnectionType.sdcWireGroup => ConnectionTypeData.WireGroup,
                TSdConnectionType.sdcCable => ConnectionTypeData.Cable,
                TSdConnectionType.sdcHarness => ConnectionTypeData.Harness,
                _ => throw new NotImplementedException(nameof(FromObject))
            };
        }

        internal static TSdConnectionType ToObject(ConnectionTypeData data)
        {
            return data switch
            {
                ConnectionTypeData.Direct => TSdConnectionType.sdcDirectLine,
                ConnectionTypeData.Wire => TSdConnectionType.sdcWireLine,
                ConnectionTypeData.WireGroup => TSdConnectionType.sdcWireGroup,
                ConnectionTypeData.Cable => TSdConnectionType.sdcCable,
                ConnectionTypeData.Harness => TSdConnectionType.sdcHarness,
                _ => throw new NotImplementedException(nameof(ToObject))
            };
        }
    }
}
