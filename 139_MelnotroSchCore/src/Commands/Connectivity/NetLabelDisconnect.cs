/*
 * Command that unlinks a net label from all its connections or from one, and has each connection
 * remove the net label in turn.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Commands.Connectivity
{
    public class NetLabelDisconnect : DisconnectObject
    {
        private readonly Layer2Id connectionId;

        public NetLabelDisconnect(Layer2Id netLabelId) :
            this(netLabelId, Layer2Id.Empty)
        { }

        public NetLabelDisconnect(Layer2Id netLabelId, Layer2Id connectionId) :
            base(netLabelId)
        {
            this.connectionId = connectionId;
        }

        public override void Execute(ModelEditHandler editHandler)
        {
            if (editHandler.GetObject(ObjectId) is not NetLabel netLabel)
            {
                return;
            }

            // An Empty connection id, from the one-argument constructor, means every connection is
            // unlinked.
            if (connectionId == Layer2Id.Empty)
            {
                foreach (Layer2Id connectionIdOfDisconnect in netLabel.DisconnectConnections())
                {
                    // The net label's id goes in ConnectionDisconnect's last slot, so that command
                    // takes its net-label branch.
                    new ConnectionDisconnect(connectionIdOfDisconnect, Layer2Id.Empty, Layer2Id.Empty, Layer2Id.Empty, ObjectId).Execute(editHandler);
                }
            }
            else
            {
                // The connection is told only if DisconnectConnection returns true.
                if(netLabel.DisconnectConnection(connectionId))
                {
                    new ConnectionDisconnect(connectionId, Layer2Id.Empty, Layer2Id.Empty, Layer2Id.Empty, ObjectId).Execute(editHandler);
                }
            }
        }
    }
}
