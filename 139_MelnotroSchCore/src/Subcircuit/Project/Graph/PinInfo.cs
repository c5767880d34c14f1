/*
 * Describes a pin on another object by its pin id and that object's id. The node index and type
 * are filled in later by SetNodeIndexAndType, and the index stays -1 until then. GetDescription
 * writes "(pin,index)" for components and "(pin,PWR)" for power objects. For unknown targets it
 * writes "(pin,)", so with pin 2 on node 3 the result is "(2,3)".
 */
using System.Text;

namespace Melnotro.Sch.Core.Subcircuit.Project.Graph
{
    internal class PinInfo
    {
        public string PinId { get; }
        public string ObjectId { get; }
        public int NodeIndex { get; private set; } = -1;
        private NodeType NodeType { get; set; }

        public PinInfo(string pinId, string objectId)
        {
            PinId = pinId;
            ObjectId = objectId;
        }

        public void SetNodeIndexAndType(int idx, NodeType type)
        {
            NodeIndex = idx;
            NodeType = type;
        }

        public string GetDescription()
        {
            StringBuilder sb = new StringBuilder();
            GetDescription(sb);
            return sb.ToString();
        }
        /// <summary>
        /// Appends into the caller's builder so that Edge can write all its pins into one string.
        /// </summary>
        public void GetDescription(StringBuilder sb)
        {
            sb.Append('(');
            sb.Append(this.PinId);
            sb.Append(',');
            if (NodeType == NodeType.Component)
            {
                sb.Append(this.NodeIndex);
            }
            else if (NodeType == NodeType.PowerObject)
            {
                sb.Append("PWR");
            }

            sb.Append(")");
        }
    }
}
