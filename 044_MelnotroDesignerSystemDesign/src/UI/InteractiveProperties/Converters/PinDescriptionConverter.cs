/*
 * Builds pin and wire descriptions for the properties panel. Plain pins are described by
 * DescriptionHelper. When the connection is a wire, the text is the connection designator and the
 * wire designator joined by a hyphen.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.PhysicalConnections;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Converters
{
    /// <summary>Wire pin may have many entries to different parts. The unified scheme will not support this option</summary>
    public static class PinDescriptionConverter
    {
        public static string ConvertTo(Pin? pin)
        {
            return DescriptionHelper.GetDescription1(pin);
        }

        public static string ConvertToMated(Pin? pin, LogicalConnection? connection)
        {
            return pin == null ? "No Connection" : ConvertToMatedImpl(pin, connection);
        }

        public static string ConvertToMatedWire(Wire? wire, LogicalConnection? connection)
        {
            return wire == null || connection == null ? "No Connection" : GetWireDescription(wire, connection);
        }

        private static string ConvertToMatedImpl(Pin pin, LogicalConnection? connection)
        {
            // When IsWire reports that the connection is not a wire, the mated text is just the
            // pin's own description.
            if (!ConnectionHelper.IsWire(connection))
                return DescriptionHelper.GetDescription1(pin);

            // The pin's physical connection is cast with as, so anything other than a Wire reaches
            // GetWireDescription as null.
            return GetWireDescription(pin.GetPhysicalConnection() as Wire, connection);
        }

        private static string GetWireDescription(Wire? wire, LogicalConnection? connection)
        {
            // Null parts interpolate as empty text: connection C1 with wire W3 gives "C1-W3", and
            // with a null wire gives "C1-".
            return $"{connection?.Designator}-{wire?.Designator}";
        }
    }
}
