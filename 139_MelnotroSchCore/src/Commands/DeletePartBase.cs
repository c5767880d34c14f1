/*
 * Runs PartBaseDisconnect on the target and then the base DeleteObject, with no type check, so
 * subclasses call it after their own disconnect step.
 */
using Melnotro.Sch.Core.Commands.Connectivity;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Commands
{
    public class DeletePartBase : DeleteObject
    {
        public DeletePartBase(Layer2Id partBaseId) : base(partBaseId)
        {
        }

        public override void Execute(ModelEditHandler editHandler)
        {
            new PartBaseDisconnect(ObjectId).Execute(editHandler);
            base.Execute(editHandler);
        }
    }
}
