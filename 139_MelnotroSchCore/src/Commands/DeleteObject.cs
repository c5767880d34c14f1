/*
 * Base delete command: stores the target id for subclasses and calls the handler's DeleteObject on
 * it, with no type check or disconnect.
 */
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Commands
{
    public class DeleteObject : Command
    {
        protected Layer2Id ObjectId { get; }

        public DeleteObject(Layer2Id objectId)
        {
            ObjectId = objectId;
        }

        public override void Execute(ModelEditHandler editHandler)
        {
            editHandler.DeleteObject(ObjectId);
        }
    }
}
