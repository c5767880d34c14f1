/*
 * Resolves a pin's surroundings by chaining lookups. The component's entry map gives the pin's
 * entry, the entry gives its entries connection, and that connection's physical connections are
 * searched for one whose net contains the pin. The net, the mated pin and the mated component all
 * come from that physical connection, and each step yields null when a link is missing. The
 * remaining helpers classify a pin by its owner chain: whether its component sits in a block
 * object or compound connection, and whether its owning logical connection is a harness or cable.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.PhysicalConnections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Nets;
using System;
using System.Linq;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Helpers
{
    internal static class PinHelper
    {
        internal static BaseEntry GetEntry(this Pin pin)
        {
            return pin.Component?.GetEntryPinMap()?.GetPinEntry(pin);
        }

        internal static EntriesConnection GetEntriesConnection(this Pin pin)
        {
            return pin.GetEntry()?.EntriesConnection;
        }

        /// <summary>
        /// Returns the first physical connection in the entries connection whose net contains the
        /// pin. A null entriesConnection yields null.
        /// </summary>
        internal static PhysicalConnection GetPhysicalConnection(this Pin pin, EntriesConnection entriesConnection)
        {
            if (entriesConnection == null)
            {
                return null;
            }

            Func<PhysicalConnection, bool> hasPinInTheNet = physicalConnection => physicalConnection.Net.Contains(pin, true);

            return entriesConnection.PhysicalConnections.FirstOrDefault(hasPinInTheNet);
        }

        internal static PhysicalConnection GetPhysicalConnection(this Pin pin)
        {
            var entriesConnection = pin.GetEntriesConnection();

            if (entriesConnection != null)
            {
                return pin.GetPhysicalConnection(entriesConnection);
            }

            // there are pins that can not be in entriesConnection, like environment pins, system pins or block pins  

            return null;
        }

        internal static BaseNet GetNet(this Pin pin)
        {
            return pin.GetPhysicalConnection()?.Net;
        }

        /// <summary>
        /// Example: for pin P in a physical connection holding P and Q, this returns Q.
        /// </summary>
        internal static Pin GetMatedPin(this Pin pin)
        {
            PhysicalConnection connection = pin.GetPhysicalConnection();

            if (connection == null)
            {
                return null;
            }

            return connection.GetMatedPin(pin);
        }

        internal static Component GetMatedComponent(this Pin pin)
        {
            return pin.GetMatedPin()?.Component;
        }

        /// <summary>
        /// A soft cast, so it returns null when the owner is another type, but pin.Component must
        /// be non-null.
        /// </summary>
        internal static Implementation.BlockObject TryToGetParentBlockObject(this Pin pin)
        {
            return (pin.Component.Owner as Implementation.BlockObject);
        }

        internal static CompoundConnection TryToGetParentConnection(this Pin pin)
        {
            return pin.Component.Owner as CompoundConnection;
        }

        /// <summary>
        /// A NoPin always counts as a harness pin. Any other pin counts when its owner's owner is a
        /// logical connection of harness type, and pin.Owner must be non-null here.
        /// </summary>
        static bool PinBelongToHarness(Pin pin)
        {
            if (pin is NoPin)
            {
                return true;
            }

            var connection = pin.Owner.Owner as LogicalConnection;

            if (connection != null)
            {
                if (connection.ConnectionType == RT_SystemDesign.ECO.TSdConnectionType.sdctHarness)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A pin with no owner, or whose owner's owner is not a logical connection, yields false.
        /// </summary>
        internal static bool BelongsToHarnessOrCable(this Pin pin)
        {
            var connection = pin.Owner?.Owner as LogicalConnection;
            return (connection != null) && ((connection.ConnectionType == RT_SystemDesign.ECO.TSdConnectionType.sdctHarness) || (connection.ConnectionType == RT_SystemDesign.ECO.TSdConnectionType.sdctCable));
        }

        /// <summary>
        /// True only when both pins pass the harness test, and cable connections do not count here.
        /// </summary>
        internal static bool AreConnectedToHarness(this Pin pin, Pin otherPin)
        {
            if (PinBelongToHarness(pin) && PinBelongToHarness(otherPin))
            {
                return true;
            }

            return false;
        }
    }
}
