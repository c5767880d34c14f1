/*
 * Command that unlinks a bus entry endpoint from one bus or from all of them, mirroring
 * BusDisconnect, and then from its connection as a pin.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Commands.Connectivity
{
    public class BusEntryEndpointDisconnect : PinBaseDisconnect
    {
        private readonly Layer2Id busId;

        public BusEntryEndpointDisconnect(Layer2Id busEntryEndpointId) :
            this(busEntryEndpointId, Layer2Id.Empty)
        { }

        public BusEntryEndpointDisconnect(Layer2Id busEntryEndpointId, Layer2Id busId) :
            base(busEntryEndpointId)
        {
            this.busId = busId;
        }

        public override void Execute(ModelEditHandler editHandler)
        {
            if (editHandler.GetObject(ObjectId) is not BusEntryEndpoint busEntryEndpoint)
            {
                return;
            }

            // With no bus given, every bus is unlinked and told, then base.Execute removes the
            // endpoint's connection through PinBaseDisconnect.
            if (busId == Layer2Id.Empty)
            {
                foreach (Layer2Id busIdOfDisconnect in busEntryEndpoint.DisconnectBuses())
                {
                    new BusDisconnect(busIdOfDisconnect, ObjectId).Execute(editHandler);
                }
                base.Execute(editHandler);
            }
            else
            {
                // A single bus is told only if DisconnectBus returns true; the endpoint's pin
                // connection is left in place.
                if (busEntryEndpoint.DisconnectBus(busId))
                {
                    new BusDisconnect(busId, ObjectId).Execute(editHandler);
                }
            }
        }
    }
}
