/*
 * Command that unlinks each connected pin of a part-like object from its connection.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Commands.Connectivity
{
    public class PartBaseDisconnect : DisconnectObject
    {
        public PartBaseDisconnect(Layer2Id partId) :
            base(partId)
        { }

        public override void Execute(ModelEditHandler editHandler)
        {
            if (editHandler.GetObject(ObjectId) is not PartBase partBase)
            {
                return;
            }

            foreach (PinBase pinBase in partBase.GetPinsBase(true))
            {
                if (pinBase.HasConnection())
                {
                    // Unconnected pins are skipped; the factory supplies the disconnect command
                    // for the pin's runtime type instead of plain PinBaseDisconnect.
                    CommandsFactory.Instance.GetDisconnectCommand(pinBase.GetType(), pinBase.Id).Execute(editHandler);
                }
            }
        }
    }
}
