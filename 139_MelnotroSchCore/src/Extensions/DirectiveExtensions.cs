/*
 * Decides how a directive sits on the schematic from its blanket and connection ids: whether it is
 * floating, and whether all its connections belong to one connection link. A directive with any
 * blanket gets false from both checks.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Layer2Base.Design;
using JetBrains.Annotations;
using Point = Melnotro.Sch.Base.Geometry.Point;

namespace Melnotro.Sch.Core.Extensions
{
    public static class DirectiveExtensions
    {
        /// <summary>
        /// Floating means either no connections, or exactly one connection that is an
        /// IConnectionEmpty with no net labels, exactly one directive object and no connected pins,
        /// such as a directive alone on a bare wire.
        /// </summary>
        public static bool IsFloating(this DirectiveObject directive, IObjectProvider objectProvider)
        {
            if (directive.GetBlanketsIds().Count != 0)
                return false;
            var connections = directive.GetConnectionsIds();
            if (connections.Count == 1)
            {
                if (objectProvider.GetObject(connections[0]) is Connection connection
                    && connection is Layer2Base.Design.Interfaces.IConnectionEmpty
                    && connection.GetNetLabelsIds().Count == 0
                    && connection.GetDirectiveObjectsIds().Count == 1
                    && !connection.ContainsConnectedPins())
                {
                    return true;
                }
            }
            return connections.Count == 0;
        }

        /// <summary>
        /// True when the directive has connections and each one maps through
        /// connectionLinksProvider to the same link Id as the first. With a single connection the
        /// provider is never called.
        /// </summary>
        public static bool IsPlacedOnlyOnSingleConnectionLink(this DirectiveObject directive, System.Func<Layer2Id, ConnectionLink> connectionLinksProvider)
        {
            var isPlacedOnSingleConnection = false;
            if (directive.GetBlanketsIds().Count == 0)
            {
                var connections = directive.GetConnectionsIds();
                if (connections.Count > 0)
                {
                    isPlacedOnSingleConnection = true;
                    if (connections.Count != 1)
                    {
                        var firstLink = connectionLinksProvider(connections[0]).Id;
                        for (var i = 1; i < connections.Count; i++)
                        {
                            if (connectionLinksProvider(connections[i]).Id != firstLink)
                            {
                                isPlacedOnSingleConnection = false;
                                break;
                            }
                        }
                    }
                }
            }

            return isPlacedOnSingleConnection;
        }
    }
}
