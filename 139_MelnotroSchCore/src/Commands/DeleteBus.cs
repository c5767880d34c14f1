/*
 * Deletes a bus: BusDisconnect runs first with an empty id, then DeleteConnection.Execute, whose
 * own steps run only if the object is also a Connection.
 */
using Melnotro.Sch.Core.Commands.Connectivity;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Commands
{
    public class DeleteBus : DeleteConnection
    {
        public DeleteBus(Layer2Id busId) : base(busId)
        {
        }

        public override void Execute(ModelEditHandler editHandler)
        {
            // A non-bus id does nothing.
            if (editHandler.GetObject(ObjectId) is Bus)
            {
                new BusDisconnect(ObjectId, Layer2Id.Empty).Execute(editHandler);
                base.Execute(editHandler);
            }
        }
    }
}
