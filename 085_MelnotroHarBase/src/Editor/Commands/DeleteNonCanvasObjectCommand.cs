/*
 * Command that marks a non-canvas object as deleted, by id, in the handler's change set; an entry
 * reporting IsAdded is dropped instead.
 */
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.Base.Editor.Commands
{
    public class DeleteNonCanvasObjectCommand : Command
    {
        private Layer2Id CoreNonCanvasObjectId { get; }

        public DeleteNonCanvasObjectCommand(Layer2Id coreNonCanvasObjectId)
        {
            CoreNonCanvasObjectId = coreNonCanvasObjectId;
        }

        public override void Execute(ModelEditHandler modelEditHandler)
        {
            modelEditHandler.DeleteNonCanvasObject(CoreNonCanvasObjectId);
        }
    }
}
