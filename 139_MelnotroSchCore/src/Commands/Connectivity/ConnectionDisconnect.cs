/*
 * Command that unlinks a connection from its pins, directive objects, blankets and net labels,
 * either all of them or one named partner. Every removal on the connection is followed by a
 * command for the partner object, given this connection's id, so both sides of each link are
 * cleared.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Commands.Connectivity
{
    public class ConnectionDisconnect : DisconnectObject
    {
        /// <summary>
        /// At most one of these four ids is acted on; Empty means not given.
        /// </summary>
        private readonly Layer2Id pinId;
        private readonly Layer2Id directiveObjectId;
        private readonly Layer2Id blanketId;
        private readonly Layer2Id netLabelId;

        /// <summary>
        /// Shorthand for disconnecting the connection from every partner.
        /// </summary>
        public ConnectionDisconnect(Layer2Id connectionId) :
            this(connectionId, Layer2Id.Empty, Layer2Id.Empty, Layer2Id.Empty, Layer2Id.Empty)
        { }

        public ConnectionDisconnect(Layer2Id connectionId, Layer2Id pinId, Layer2Id directiveObjectId, Layer2Id blanketId, Layer2Id netLabelId) :
            base(connectionId)
        {
            this.pinId = pinId;
            this.directiveObjectId = directiveObjectId;
            this.blanketId = blanketId;
            this.netLabelId = netLabelId;
        }

        public override void Execute(ModelEditHandler editHandler)
        {
            if (editHandler.GetObject(ObjectId) is not Connection connection)
            {
                return;
            }

            // All four Empty means clear every partner. Otherwise only the first non-Empty id in
            // the order pin, directive object, blanket, net label is handled: with both pinId P
            // and netLabelId L set, only P is unlinked.
            if (pinId == Layer2Id.Empty &&
                directiveObjectId == Layer2Id.Empty &&
                blanketId == Layer2Id.Empty &&
                netLabelId == Layer2Id.Empty)
            {
                foreach (Layer2Id pinIdOfDisconnect in connection.DisconnectPins())
                {
                    // Pins get a full PinBaseDisconnect rather than one tied to this connection.
                    new PinBaseDisconnect(pinIdOfDisconnect).Execute(editHandler);
                }
                foreach (Layer2Id directiveObjedtIdOfDisconnect in connection.DisconnectDirectiveObjects())
                {
                    new DirectiveObjectDisconnect(directiveObjedtIdOfDisconnect, ObjectId, Layer2Id.Empty).Execute(editHandler);
                }
                foreach (Layer2Id blanketIdOfDisconnect in connection.DisconnectBlankets())
                {
                    // This connection's id goes in the third of BlanketDisconnect's five
                    // arguments.
                    new BlanketDisconnect(blanketIdOfDisconnect, Layer2Id.Empty, ObjectId, Layer2Id.Empty, Layer2Id.Empty).Execute(editHandler);
                }
                foreach (Layer2Id netLabelIdOfDisconnect in connection.DisconnectNetLabels())
                {
                    new NetLabelDisconnect(netLabelIdOfDisconnect, ObjectId).Execute(editHandler);
                }
            }
            else if (pinId != Layer2Id.Empty)
            {
                // Each single-partner branch tells the partner only when the connection's
                // Disconnect call returns true.
                if (connection.DisconnectPin(pinId))
                {
                    new PinBaseDisconnect(pinId).Execute(editHandler);
                }
            }
            else if (directiveObjectId != Layer2Id.Empty)
            {
                if(connection.DisconnectDirectiveObject(directiveObjectId))
                {
                    new DirectiveObjectDisconnect(directiveObjectId, ObjectId, Layer2Id.Empty).Execute(editHandler);
                }
            }
            else if (blanketId != Layer2Id.Empty)
            {
                if(connection.DisconnectBlanket(blanketId))
                {
                    new BlanketDisconnect(blanketId, Layer2Id.Empty, ObjectId, Layer2Id.Empty, Layer2Id.Empty).Execute(editHandler);
                }
            }
            else if (netLabelId != Layer2Id.Empty)
            {
                if(connection.DisconnectNetLabel(netLabelId))
                {
                    new NetLabelDisconnect(netLabelId, ObjectId).Execute(editHandler);
                }
            }
        }
    }
}
