/*
 * Command that attaches a pin to a connection when the pin lies on it within the editor's
 * connectivity tolerance.
 */
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Commands.Connectivity
{
    public class PinConnectionConnect : ConnectObjects
    {
        private readonly Layer2Id pinId;
        private readonly Layer2Id connectionId;

        public PinConnectionConnect(Layer2Id pinId, Layer2Id connectionId)
        {
            this.pinId = pinId;
            this.connectionId = connectionId;
        }

        public override void Execute(ModelEditHandler editHandler)
        {
            if (editHandler.GetObject(pinId) is not PinBase pinBase)
            {
                return;
            }

            if (editHandler.GetObject(connectionId) is not Connection connection)
            {
                return;
            }

            // A pin that already has a connection is left as is; this command never moves a pin to
            // another connection.
            if (pinBase.HasConnection())
            {
                return;
            }

            Point pinLocation = pinBase.Location;
            int connectivityTolerance = editHandler.GetConnectivityTolerance();
            // The pin records the link only after the connection accepts the pin's location within
            // the tolerance, so a rejected point leaves the pin unlinked.
            if (connection.ConnectPin(pinLocation, pinId, connectivityTolerance))
            {
                pinBase.ConnectConnection(connectionId);
            }
        }
    }
}
