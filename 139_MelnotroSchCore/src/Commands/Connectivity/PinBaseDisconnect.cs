/*
 * Command that detaches a pin from its connection and then has that connection drop the pin.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Commands.Connectivity
{
    public class PinBaseDisconnect : DisconnectObject
    {
        public PinBaseDisconnect(Layer2Id pinId) :
            base(pinId)
        { }

        public override void Execute(ModelEditHandler editHandler)
        {
            if (editHandler.GetObject(ObjectId) is not PinBase pinBase)
            {
                return;
            }

            // An Empty result skips the connection step; otherwise the connection is told which
            // pin left.
            Layer2Id connectionIdOfDisconnect = pinBase.Disconnect();
            if (connectionIdOfDisconnect != Layer2Id.Empty)
            {
                new ConnectionDisconnect(connectionIdOfDisconnect, pinBase.Id, Layer2Id.Empty, Layer2Id.Empty, Layer2Id.Empty).Execute(editHandler);
            }
        }
    }
}
