/*
 * Wraps one schematic object at a given depth of the subcircuit graph and classifies it as a
 * component, a power object or unknown. AddEdge turns a set of pin tuples into an Edge. A pin
 * counts as the node's own pin when its connected object id equals the node's unique id, ignoring
 * case. UpdateAndSortEdges resolves and sorts every edge, then the edge list itself. Its result
 * feeds GetDescription, which writes the identifier followed by the edge descriptions; edges are
 * written only for components. GetDataObjectsWithDepth reports the node's own object at its depth
 * and every edge object one level deeper.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Melnotro.Sch.Interfaces.Objects;

namespace Melnotro.Sch.Core.Subcircuit.Project.Graph
{
    internal class Node
    {
        private readonly string id;
        public int Depth { get; }
        private ISchDataGraphicalObject DataObject { get; }
        /// <summary>
        /// Empty for non-components; the graph sorts nodes on this value within each depth.
        /// </summary>
        public string Identifier => (DataObject is ISchDataComponent component ) ? component.GetDesignItemId() : string.Empty;
        public string UniqueId => DataObject.GetUniqueId();

        public NodeType Type { get; set; }
        private List<Edge> Edges { get; } = new List<Edge>();
        
        public Node(ISchDataGraphicalObject dataObj, int depth)
        {
            DataObject = dataObj;
            Depth = depth;
            // Cached at construction and compared against each pin's connected id to tell own pins
            // from target pins.
            this.id = DataObject.GetUniqueId();

            SetNodeType();
        }

        private void SetNodeType()
        {
            if (DataObject is ISchDataComponent)
            {
                Type = NodeType.Component;
            }
            else  if (DataObject is ISchDataPower)
            {
                Type = NodeType.PowerObject;
            }
            else
            {
                Type = NodeType.Unknown;
            }
        }

        public void AddEdge(IEnumerable<(string pinDesignator, string connectedObjId, ISchDataGraphicalObject netDataObj, IEnumerable<ISchDataGraphicalObject> labelObjList)> pins)
        {
            var edge = new Edge();
            foreach (var pin in pins)
            {
                // Pins without a net object or a connected id are dropped. The edge is still added
                // even if every pin was dropped.
                if (pin.netDataObj != null && !string.IsNullOrEmpty(pin.connectedObjId))
                {
                    bool isOwnPin = string.Equals(id, pin.connectedObjId, System.StringComparison.OrdinalIgnoreCase);
                    edge.AddPin(pin.pinDesignator, pin.connectedObjId, pin.netDataObj, isOwnPin, pin.labelObjList);
                }
            }

            Edges.Add(edge);
        }

        public void UpdateAndSortEdges(System.Func<string, (int index, NodeType type)> objectId2Index)
        {
            Edges.ForEach(edge =>
            {
                edge.UpdateAndSortPins(objectId2Index);
            });

            Edges.Sort(new EdgeComparer());
        }

        public IEnumerable<(ISchDataGraphicalObject dataObj, int depth)> GetDataObjectsWithDepth()
        {
            // Objects reached through edges are reported at Depth + 1, which is how extraction
            // grows outward one level at a time.
            yield return (DataObject, Depth);
            foreach (var e in Edges)
            {
                var objs = e.GetDataObjects().Select(obj => (obj, Depth + 1));
                foreach (var obj in objs)
                {
                    yield return obj;
                }
            }
        }

        /// <summary>
        /// For a component U1 with one edge that has own pin 1 and a target pin 2 on node 3, this
        /// gives "U1;(1,(2,3))". A power object gives "PWR;", and an unknown object gives "---;".
        /// </summary>
        public string GetDescription()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(GetIdentifierString());
            sb.Append(";");
            if (Type == NodeType.Component)
            {
                Edges.ForEach(edge =>
                {
                    sb.Append(edge.GetDescription());
                    sb.Append(';');
                });
                if (Edges.Count > 0)
                {
                    // Removes the separator after the last edge; the separator after the
                    // identifier stays.
                    sb.Length--;
                }
            }

            return sb.ToString();
        }

        private string GetIdentifierString()
        {
            if (Type == NodeType.Component)
            {
                return Identifier;
            }

            if (Type == NodeType.PowerObject)
            {
                return "PWR";
            }

            return "---";
        }
    }
}
