/*
 * Command that links a net label and a connection to each other, recording the link on both
 * objects.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Commands.Connectivity
{
    public class NetLabelConnectionConnect : ConnectObjects
    {
        private readonly Layer2Id netLabelId;
        private readonly Layer2Id connectionId;

        public NetLabelConnectionConnect(Layer2Id netLabelId, Layer2Id connectionId)
        {
            this.netLabelId = netLabelId;
            this.connectionId = connectionId;
        }

        public override void Execute(ModelEditHandler editHandler)
        {
            if (editHandler.GetObject(netLabelId) is not NetLabel netLabel)
            {
                return;
            }

            if (editHandler.GetObject(connectionId) is not Connection connection)
            {
                return;
            }

            // Reached only when both ids resolved to the expected types, so a failed lookup leaves
            // neither object linked.
            netLabel.ConnectConnection(connectionId);
            connection.ConnectNetLabel(netLabelId);
        }
    }
}
