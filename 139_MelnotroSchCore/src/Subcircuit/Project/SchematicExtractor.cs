using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.ObjectPooling;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Subcircuit.Project.Graph;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Subcircuit.Project
{
    public class SchematicExtractor : ISchematicExtractor
    {
        private readonly SchematicData schematic;

        /// <summary>
        /// Creates an utility class that retrieves the sub-circuit objects from a schematic.
        /// </summary>
        /// <param name="schematic">The schematic to extract the components from.</param>
        public SchematicExtractor(SchematicData schematic)
        {
            this.schematic = schematic;
        }

        /// <summary>
        /// Returns list of design ID and the corresponding object list and depth.
        /// This is just intermediate step for getting sub-circuit information from the project document,
        /// so it does not include all information needed for uploading (such as components used by the
        /// sub-circuit.
        /// </summary>
        /// <param name="designItemId">The design item id of the root component of the sub-circuit.</param>
        /// <param name="depth">The maximal depth to look into sub-circuit for supported object.</param>
        /// <returns>List of design item ID and object list for each design item, when the item is supported sub-circuit component.</returns>
        public IEnumerable<(ISubcircuitRepresentation objects, int depth)> ExtractObjectListsFromSchematics(
            string designItemId, int depth)
        {
            // One sub-circuit is produced for every placed part with this design item id, not just
            // the first.
            var schematicParts = schematic.GetObjectsByType<Part>()
                .Where(p => p.SchData.GetDesignItemId() == designItemId);

            foreach (var part in schematicParts)
            {
                yield return ExtractObjects(part, depth);
            }
        }

        /// <summary>
        /// Returns list of design ID and the corresponding object list.
        /// This is just intermediate step for getting sub-circuit information from the project document,
        /// so it does not include all information needed for uploading (such as components used by the
        /// sub-circuit.
        /// </summary>
        /// <param name="depth">The maximal depth to look into sub-circuit for supported object.</param>
        /// <returns>List of design item ID and object list for each design item, when the item is supported sub-circuit component.</returns>
        public IEnumerable<(ISubcircuitRepresentation objects, int depth)> ExtractAllObjectListsFromSchematics(
            int depth)
        {
            var schematicParts = schematic.GetObjectsByType<Part>();  
 
            foreach (var part in schematicParts)
            {
                if (part.SchData.IsSubcircuitCapable())
                {
                    yield return ExtractObjects(part, depth);
                }
            }
        }

        /// <summary>
        /// Breadth-first walk from the root part over pin connections, stopping at the given depth.
        /// </summary>
        private (ISubcircuitRepresentation Objects, int depth) ExtractObjects(Part root, int depth)
        {
            var graph = new SubcircuitGraph(root.SchData.GetDesignItemId());
            
            // The returned depth is always -1, independent of the depth argument.
            const int rootDepth = -1;
            // The root is marked walked up front so a loop back to it is never queued again.
            var walkedIds = new HashSet<Layer2Id> {root.Id};

            var queue = new Queue<(PartBase, int)>();
            queue.Enqueue((root, 0));

            while (queue.Any())
            {
                var (node, currentDepth) = queue.Dequeue();

                // Nodes at the depth limit are neither added nor expanded; with depth 2 only the
                // root (0) and its direct neighbours (1) enter the graph. A depth of 0 gives an
                // empty graph.
                if (currentDepth == depth)
                {
                    continue;
                }
                
                var currentNode = graph.AddNode(node.SchData, currentDepth);
                var pins = node.GetPinsBase(false);
                foreach (var pin in pins)
                {
                    var connectedId = pin.GetConnectionId();
                    if (connectedId == Layer2Id.Empty)
                    {
                        continue;
                    }

                    var connection = schematic.GetCoreObject<Connection>(connectedId);
                    // Pooled pin lists are returned when this scope ends each loop pass, so
                    // neighboringPins must not be kept beyond it.
                    using var @return = new PooledObjectsReturnScope();
                    var neighboringPins = schematic.GetConnectionLink(connection.Id)?.GetConnectedPins(schematic, in @return);
                    if (neighboringPins == null)
                    {
                        continue;
                    }
                    var connectionData = new List<(string pinDesignator, string designItemId, 
                        ISchDataGraphicalObject connectionObject, IEnumerable<ISchDataGraphicalObject> netLabels)>();

                    foreach (var neighboringPin in neighboringPins)
                    {
                        var neighboringConnection = schematic.GetCoreObject<Connection>(neighboringPin.GetConnectionId());
                        var neighboringNode = neighboringPin.OwnerObject;
                        
                        if (neighboringConnection != null && neighboringNode != null)
                        {
                            // Edge data needs both SchData objects, but the neighbour is still
                            // walked when either is missing.
                            if (neighboringConnection.SchData != null && neighboringNode.SchData != null)
                            {
                                connectionData.Add((neighboringPin.Designator,
                                    neighboringNode.SchData.GetUniqueId(),
                                    neighboringConnection.SchData,
                                    GetNetLabelsForConnectionNodes(neighboringConnection)));
                            }

                            if (walkedIds.Add(neighboringNode.Id))
                            {
                                queue.Enqueue((neighboringNode, currentDepth + 1));
                            }
                        }
                    }

                    // The edge list includes the current node's own pin, since it is connected to
                    // the same link.
                    currentNode.AddEdge(connectionData);
                }
            }

            return (graph, rootDepth);
        }

        /// <summary>
        /// Gets the list of net labels defined by the design item with the given id.
        /// </summary>
        /// <param name="connection">The connection object to get the net labels from.</param>
        /// <returns>List of net labels connected tho the connection object.</returns>
        private IEnumerable<ISchDataGraphicalObject> GetNetLabelsForConnectionNodes(Melnotro.Sch.Layer2Base.Design.Interfaces.ILayer2Connection connection)
        {
            var netLabelIds = connection.GetNetLabelsIds();
            foreach (var labelId in netLabelIds)
            {
                var netLabel = schematic.GetObject(labelId);
                if (netLabel != null)
                {
                    yield return netLabel.SchData;
                }
            }
        }
    }
}
