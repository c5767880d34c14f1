/*
 * Deletes a part: PartDisconnect runs with an empty id, then DeletePartBase runs
 * PartBaseDisconnect and the base delete.
 */
using Melnotro.Sch.Core.Commands.Connectivity;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Commands
{
    public class DeletePart : DeletePartBase
    {
        public DeletePart(Layer2Id partId) : base(partId)
        {
        }

        public override void Execute(ModelEditHandler editHandler)
        {
            // An id that is missing or not a Part skips all three steps.
            if (editHandler.GetObject(ObjectId) is Part)
            {
                new PartDisconnect(ObjectId, Layer2Id.Empty).Execute(editHandler);
                base.Execute(editHandler);
            }
        }
    }
}
