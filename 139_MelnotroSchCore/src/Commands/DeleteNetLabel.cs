/*
 * Deletes a net label: NetLabelDisconnect runs on it with an empty id, then the base DeleteObject
 * removes it through the edit handler.
 */
using Melnotro.Sch.Core.Commands.Connectivity;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Commands
{
    public class DeleteNetLabel : DeleteObject
    {
        public DeleteNetLabel(Layer2Id netLabelId) : base(netLabelId)
        {
        }

        public override void Execute(ModelEditHandler editHandler)
        {
            // An id that is missing or not a NetLabel does nothing.
            if (editHandler.GetObject(ObjectId) is NetLabel)
            {
                new NetLabelDisconnect(ObjectId, Layer2Id.Empty).Execute(editHandler);
                base.Execute(editHandler);
            }
        }
    }
}
