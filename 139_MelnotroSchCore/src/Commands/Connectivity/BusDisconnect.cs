/*
 * Command that unlinks a bus from one bus entry endpoint or from all of them, and has each
 * endpoint drop its side.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Commands.Connectivity
{
    public class BusDisconnect : ConnectionDisconnect
    {
        private readonly Layer2Id busEntryEndpointId;

        public BusDisconnect(Layer2Id busId) :
            this(busId, Layer2Id.Empty)
        { }

        /// <summary>
        /// All four base targets are Empty, so base.Execute runs ConnectionDisconnect's
        /// disconnect-everything branch.
        /// </summary>
        public BusDisconnect(Layer2Id busId, Layer2Id busEntryEndpointId) :
            base(busId, Layer2Id.Empty, Layer2Id.Empty, Layer2Id.Empty, Layer2Id.Empty)
        {
            this.busEntryEndpointId = busEntryEndpointId;
        }

        public override void Execute(ModelEditHandler editHandler)
        {
            if (editHandler.GetObject(ObjectId) is not Bus bus)
            {
                return;
            }

            // An Empty endpoint id, as the one-argument constructor gives, clears every endpoint
            // and then the connection-level links.
            if (busEntryEndpointId == Layer2Id.Empty)
            {
                foreach (Layer2Id entryEndpointId in bus.DisconnectBusEntryEndpoints())
                {
                    new BusEntryEndpointDisconnect(entryEndpointId, ObjectId).Execute(editHandler);
                }
                base.Execute(editHandler);
            }
            else
            {
                // The endpoint is told only when the bus returns true here; the endpoint command
                // calls back to this type on the same terms.
                if (bus.DisconnectBusEntryEndpoint(busEntryEndpointId))
                {
                    new BusEntryEndpointDisconnect(busEntryEndpointId, ObjectId).Execute(editHandler);
                }
            }
        }
    }
}
