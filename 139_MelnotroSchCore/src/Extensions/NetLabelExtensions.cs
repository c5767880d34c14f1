/*
 * Treats a net label as floating only when it has exactly one connection that is an
 * IConnectionEmpty carrying one net label, no directive objects and no connected pins. Unlike the
 * directive check, a label with no connections is not floating.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Extensions
{
    public static class NetLabelExtensions
    {
        public static bool IsFloating(this NetLabel netLabel, IObjectProvider objectProvider)
        {
            var connections = netLabel.GetConnectionsIds();
            if (connections.Count == 1)
            {
                if (objectProvider.GetObject(connections[0]) is Connection connection
                    && connection is Layer2Base.Design.Interfaces.IConnectionEmpty
                    && connection.GetNetLabelsIds().Count == 1
                    && connection.GetDirectiveObjectsIds().Count == 0
                    && !connection.ContainsConnectedPins())
                {
                    return true;
                }
            }
            return false;
        }
    }
}
