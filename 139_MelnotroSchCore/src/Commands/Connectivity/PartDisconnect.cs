/*
 * Command that unlinks a part from its blankets, all or one, and in the all case from its pin
 * connections too.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Commands.Connectivity
{
    public class PartDisconnect : PartBaseDisconnect
    {
        private readonly Layer2Id blanketId;

        public PartDisconnect(Layer2Id partId) :
            this(partId, Layer2Id.Empty)
        { }

        public PartDisconnect(Layer2Id partId, Layer2Id blanketId) :
            base(partId)
        {
            this.blanketId = blanketId;
        }

        public override void Execute(ModelEditHandler editHandler)
        {
            // Objects that are PartBase but not Part do nothing here, not even the pin step.
            if (editHandler.GetObject(ObjectId) is not Part part)
            {
                return;
            }

            // An Empty blanket id clears every blanket, passing the part's id as
            // BlanketDisconnect's fourth argument, then base.Execute disconnects the part's pins.
            if (blanketId == Layer2Id.Empty)
            {
                foreach (Layer2Id blanketIdOfDisconnect in part.DisconnectBlankets())
                {
                    new BlanketDisconnect(blanketIdOfDisconnect, Layer2Id.Empty, Layer2Id.Empty, ObjectId, Layer2Id.Empty).Execute(editHandler);
                }
                base.Execute(editHandler);
            }
            else
            {
                // A single blanket is told only if DisconnectBlanket returns true; pins stay
                // connected.
                if (part.DisconnectBlanket(blanketId))
                {
                    new BlanketDisconnect(blanketId, Layer2Id.Empty, Layer2Id.Empty, ObjectId, Layer2Id.Empty).Execute(editHandler);
                }
            }
        }
    }
}
