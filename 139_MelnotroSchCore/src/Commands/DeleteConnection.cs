/*
 * Deletes a connection: ConnectionDisconnect runs on it with four empty ids, then the base
 * DeleteObject removes it through the edit handler.
 */
using Melnotro.Sch.Core.Commands.Connectivity;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Commands
{
    public class DeleteConnection : DeleteObject
    {
        public DeleteConnection(Layer2Id connectionId) : base(connectionId)
        {
        }

        public override void Execute(ModelEditHandler editHandler)
        {
            // An id that is missing or not a Connection skips both steps.
            if (editHandler.GetObject(ObjectId) is Connection)
            {
                new ConnectionDisconnect(ObjectId, Layer2Id.Empty, Layer2Id.Empty, Layer2Id.Empty, Layer2Id.Empty).Execute(editHandler);
                base.Execute(editHandler);
            }
        }
    }
}
