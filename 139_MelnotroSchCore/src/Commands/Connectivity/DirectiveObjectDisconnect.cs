/*
 * Command that unlinks a directive object from its connections and blankets, all of them or one
 * given partner, and has each partner drop the link too.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Commands.Connectivity
{
    public class DirectiveObjectDisconnect : DisconnectObject
    {
        private readonly Layer2Id connectionId;
        private readonly Layer2Id blanketId;

        /// <summary>
        /// Both partner ids Empty selects disconnecting from everything.
        /// </summary>
        public DirectiveObjectDisconnect(Layer2Id directiveObjectId) :
            this(directiveObjectId, Layer2Id.Empty, Layer2Id.Empty)
        { }

        public DirectiveObjectDisconnect(Layer2Id directiveObjectId, Layer2Id connectionId, Layer2Id blanketId) :
            base(directiveObjectId)
        {
            this.connectionId = connectionId;
            this.blanketId = blanketId;
        }

        public override void Execute(ModelEditHandler editHandler)
        {
            if (editHandler.GetObject(ObjectId) is not DirectiveObject directiveObject)
            {
                return;
            }

            // When both connection and blanket ids are set, the connection branch wins and the
            // blanket link stays.
            if (connectionId == Layer2Id.Empty && blanketId == Layer2Id.Empty)
            {
                foreach (Layer2Id connectionIdOfDisconnect in directiveObject.DisconnectConnections())
                {
                    // The connection is told which directive object left through its third
                    // argument, so it takes its directive-object branch and removes only that
                    // link.
                    new ConnectionDisconnect(connectionIdOfDisconnect, Layer2Id.Empty, ObjectId, Layer2Id.Empty, Layer2Id.Empty).Execute(editHandler);
                }
                foreach (Layer2Id blanketIdOfDisconnect in directiveObject.DisconnectBlankets())
                {
                    // This object's id goes in the second of BlanketDisconnect's five arguments.
                    new BlanketDisconnect(blanketIdOfDisconnect, ObjectId, Layer2Id.Empty, Layer2Id.Empty, Layer2Id.Empty).Execute(editHandler);
                }
            }
            else if (connectionId != Layer2Id.Empty)
            {
                // The partner is told only when DisconnectConnection or DisconnectBlanket returns
                // true.
                if(directiveObject.DisconnectConnection(connectionId))
                {
                    new ConnectionDisconnect(connectionId, Layer2Id.Empty, ObjectId, Layer2Id.Empty, Layer2Id.Empty).Execute(editHandler);
                }
            }
            else if (blanketId != Layer2Id.Empty)
            {
                if(directiveObject.DisconnectBlanket(blanketId))
                {
                    new BlanketDisconnect(blanketId, ObjectId, Layer2Id.Empty, Layer2Id.Empty, Layer2Id.Empty).Execute(editHandler);
                }
            }
        }
    }
}
