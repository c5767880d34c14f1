/*
 * Navigates from a physical connection to its partner pin and to the entries connection and
 * logical connection that contain it. A physical connection is treated as a two-pin link.
 * GetMatedPin returns the pin other than the given one, null if there is none, and throws if more
 * than one other pin exists. GetEntriesConnection casts the owner and throws InvalidCastException
 * when the owner is another non-null type.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.PhysicalConnections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using System.Linq;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Helpers
{
    internal static class PhysicalConnectionHelper
    {
        internal static Pin GetMatedPin(this PhysicalConnection connection, Pin pin)
        {
            return connection.Pins.Where(p => p != pin).SingleOrDefault(); // Two pin physical connection
        }

        internal static EntriesConnection GetEntriesConnection(this PhysicalConnection connection)
        {
            return (EntriesConnection)connection.Owner;
        }

        internal static LogicalConnection GetLogicalConnection(this PhysicalConnection connection)
        {
            return connection.GetEntriesConnection()?.Connection;
        }
    }
}
