/*
 * Deletes a bus entry by disconnecting each of its two endpoints by endpoint id with an empty id,
 * then running DeletePartBase's disconnect-and-delete steps on the entry itself.
 */
using Melnotro.Sch.Core.Commands.Connectivity;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Commands
{
    public class DeleteBusEntry : DeletePartBase
    {
        public DeleteBusEntry(Layer2Id busEntryId) : base(busEntryId)
        {
        }

        public override void Execute(ModelEditHandler editHandler)
        {
            // Only a bus entry id does anything; other ids are ignored.
            if (editHandler.GetObject(ObjectId) is BusEntry busEntry)
            {
                new BusEntryEndpointDisconnect(busEntry.GetEndpoint1().Id, Layer2Id.Empty).Execute(editHandler);
                new BusEntryEndpointDisconnect(busEntry.GetEndpoint2().Id, Layer2Id.Empty).Execute(editHandler);
                base.Execute(editHandler);
            }
        }
    }
}
