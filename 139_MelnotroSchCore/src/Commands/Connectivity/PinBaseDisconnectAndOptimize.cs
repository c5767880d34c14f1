/*
 * Disconnects a pin like PinBaseDisconnect, then tidies the former connection at the pin's
 * location.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Commands.Connectivity
{
    public class PinBaseDisconnectAndOptimize : PinBaseDisconnect
    {
        public PinBaseDisconnectAndOptimize(Layer2Id pinId) :
            base(pinId)
        { }

        public override void Execute(ModelEditHandler editHandler)
        {
            // The pin, its connection id and its location are read through GetObjectOriginal, and
            // the connection is fetched before base.Execute detaches the pin from it.
            if (editHandler.GetObjectOriginal(ObjectId) is not PinBase oldPinBase)
            {
                return;
            }

            if (!oldPinBase.HasConnection())
            {
                return;
            }

            if (editHandler.GetObject(oldPinBase.GetConnectionId()) is not Connection connection)
            {
                return;
            }

            base.Execute(editHandler);
            connection.OptimizeConnectionAtPoint(oldPinBase.Location);
        }
    }
}
