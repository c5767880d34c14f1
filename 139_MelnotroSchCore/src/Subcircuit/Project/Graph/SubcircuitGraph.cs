/*
 * Holds the nodes of one subcircuit in the order they were added. CreateUniform builds a new graph
 * over the same Node objects sorted by depth and then identifier; the stable sort keeps insertion
 * order for ties. It then resolves every target pin to its index in that sorted list, so
 * descriptions and hashes do not depend on traversal order. GetDescriptor joins the descriptions
 * of all nodes at or below a depth with "|" and hashes the result.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Interfaces.Objects;

namespace Melnotro.Sch.Core.Subcircuit.Project.Graph
{
    class SubcircuitGraph: ISubcircuitRepresentation
    {
        private List<Node> Nodes { get; }
        public string ComponentId { get; private set; }

        public SubcircuitGraph(string componentId)
        {
            Nodes = new List<Node>();
            ComponentId = componentId;
        }

        private SubcircuitGraph(IEnumerable<Node> nodes)
        {
            Nodes = nodes.ToList();
        }

        public ISubcircuitRepresentation CreateUniform()
        {
            // The nodes are not copied, so the sorting and index updates below also change the
            // Node objects held by this graph.
            SubcircuitGraph graph = new SubcircuitGraph(Nodes.OrderBy(n => n.Depth).ThenBy(n => n.Identifier));

            graph.Nodes.ForEach(n =>
            {
                // The callback searches the sorted list, so indices refer to positions in the
                // uniform graph.
                n.UpdateAndSortEdges(graph.NodeId2Index);
            });

            return graph;
        }

        public Node AddNode(ISchDataGraphicalObject graphObj, int depth)
        {
            var node = new Node(graphObj, depth);
            Nodes.Add(node);
            return node;
        }

        public IEnumerable<(ISchDataGraphicalObject item, int depth)> GetDataObjects()
        {
            // Keeps only the first occurrence of each unique id, in node order, so net objects
            // shared by several pins or nodes appear once.
            return GetDataObjectsWithDepth().GroupBy(x => x.dataObj.GetUniqueId()).Select(g => g.First());
        }

        public ISubcircuitDescriptor GetDescriptor(int depth)
        {
            return new SubcircuitDescriptor(string.Join("|", Nodes.Where(node => node.Depth <= depth).Select(node => node.GetDescription())));
        } 

        private (int index, NodeType type) NodeId2Index(string uniqueId)
        {
            // FindIndex returns -1 when no node matches; the type then becomes Unknown.
            int index = Nodes.FindIndex(node => string.Equals(node.UniqueId, uniqueId, System.StringComparison.OrdinalIgnoreCase));
            NodeType nodeType = (index < 0 || index >= Nodes.Count) ? NodeType.Unknown : Nodes[index].Type;
            return (index, nodeType);
        }

        private IEnumerable<(ISchDataGraphicalObject dataObj, int depth)> GetDataObjectsWithDepth()
        {
            foreach(var node in Nodes)
            {
                var nodeObjs = node.GetDataObjectsWithDepth();
                foreach(var item in nodeObjs)
                {
                    yield return item;
                }
            }
        }
    }
}
