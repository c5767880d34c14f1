/*
 * Models one connection group of a graph node. Pins that belong to the node itself are kept by
 * designator in OwnPins. Pins on other objects become PinInfo entries that UpdateAndSortPins later
 * resolves to node indices through a callback. Sorting both lists gives a description that does
 * not depend on the order in which pins were added. Each pin also contributes its net object and
 * label objects for extraction. EdgeComparer orders edges by their first own pin, so a node's edge
 * list has a stable order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Melnotro.Sch.Interfaces.Objects;

namespace Melnotro.Sch.Core.Subcircuit.Project.Graph
{
    internal class Edge
    {
        public List<string> OwnPins { get; }
        private List<PinInfo> TargetPins { get; }
        private List<ISchDataGraphicalObject> DataObjects { get; }
        private List<ISchDataGraphicalObject> LabelDataObjects { get; }

        public Edge()
        {
            OwnPins = new List<string>();
            TargetPins = new List<PinInfo>();
            DataObjects = new List<ISchDataGraphicalObject>();
            LabelDataObjects = new List<ISchDataGraphicalObject>();
        }

        /// <summary>
        /// Each call adds its net object even if another pin already added it, so DataObjects can
        /// hold duplicates; the graph removes these later by unique id.
        /// </summary>
        public void AddPin(string pinDesignator, string connectedObjectId, ISchDataGraphicalObject netObj, bool isOwnPin, IEnumerable<ISchDataGraphicalObject> labelObjects)
        {
            if (isOwnPin)
            {
                OwnPins.Add(pinDesignator);
            }
            else
            {
                TargetPins.Add(new PinInfo(pinDesignator, connectedObjectId));
            }

            DataObjects.Add(netObj);
            LabelDataObjects.AddRange(labelObjects);
        }

        /// <summary>
        /// Must run before GetDescription. Until it does, target pins keep NodeIndex -1 and type
        /// Unknown, and they print without an index.
        /// </summary>
        public void UpdateAndSortPins(System.Func<string, (int index, NodeType type)> objectId2Index)
        {
            OwnPins.Sort(System.StringComparer.OrdinalIgnoreCase);
            TargetPins.ForEach(pin =>
            {
                var (index, type) = objectId2Index(pin.ObjectId);
                pin.SetNodeIndexAndType(index, type);
            });
            TargetPins.Sort(new PinComparer());
        }

        public IEnumerable<ISchDataGraphicalObject> GetDataObjects()
        {
            return DataObjects.Concat(LabelDataObjects);
        }

        /// <summary>
        /// With own pins 1 and 2 and one resolved target pin (3, node 0), this yields
        /// "(1,2,(3,0))"; with no target pins it yields "(1,2)".
        /// </summary>
        public string GetDescription()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("(");
            OwnPins.ForEach(pin =>
            {
                sb.Append(pin);
                sb.Append(',');
            });
            if (sb.Length > 0)
            {
                // Drops the comma after the last own pin.
                sb.Length--;
            }

            sb.Append(',');

            TargetPins.ForEach(pin =>
            {
                pin.GetDescription(sb);
                sb.Append(",");
            });

            // Drops the trailing comma after the last target pin, or the separator comma added
            // above when there are no target pins.
            sb.Length--;
            sb.Append(")");
            return sb.ToString();
        }
    }

    class EdgeComparer : System.Collections.Generic.IComparer<Edge>
    {
        /// <summary>
        /// Null edges sort first. An edge with no own pins compares as a null string, which the
        /// ordinal comparer places before any designator.
        /// </summary>
        public int Compare(Edge edge1, Edge edge2)
        {
            if (edge1 == null && edge2 == null)
            {
                return 0;
            }
            else if (edge1 == null)
            {
                return -1;
            }
            else if (edge2 == null)
            {
                return 1;
            }

            return System.StringComparer.OrdinalIgnoreCase.Compare(edge1.OwnPins.FirstOrDefault(), edge2.OwnPins.FirstOrDefault());
        }
    }
}
