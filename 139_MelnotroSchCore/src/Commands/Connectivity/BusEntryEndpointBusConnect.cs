/*
 * Command that links a bus entry endpoint and a bus to each other, recording the link on both
 * objects.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Commands.Connectivity
{
    public class BusEntryEndpointBusConnect : ConnectObjects
    {
        private readonly Layer2Id busEntryEndpointId;
        private readonly Layer2Id busId;

        public BusEntryEndpointBusConnect(Layer2Id busEntryEndpointId, Layer2Id busId)
        {
            this.busEntryEndpointId = busEntryEndpointId;
            this.busId = busId;
        }

        public override void Execute(ModelEditHandler editHandler)
        {
            if (editHandler.GetObject(busEntryEndpointId) is not BusEntryEndpoint busEntryEndpoint)
            {
                return;
            }

            if (editHandler.GetObject(busId) is not Bus bus)
            {
                return;
            }

            // Reached only when both ids resolved to the expected types, so a failed lookup leaves
            // neither object linked.
            busEntryEndpoint.ConnectBus(busId);
            bus.ConnectBusEntryEndpoint(busEntryEndpointId);
        }
    }
}
