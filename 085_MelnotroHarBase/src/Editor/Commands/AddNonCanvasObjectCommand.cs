/*
 * Command that hands its stored non-canvas object to ModelEditHandler.AddOrUpdateNonCanvasObject
 * when executed, recording it as a new or updated pending change.
 */
using Melnotro.Har.Base.Design;

namespace Melnotro.Har.Base.Editor.Commands
{
    public class AddNonCanvasObjectCommand : Command
    {
        private CoreNonCanvasObject CoreNonCanvasObject { get; }

        public AddNonCanvasObjectCommand(CoreNonCanvasObject coreNonCanvasObject)
        {
            CoreNonCanvasObject = coreNonCanvasObject;
        }

        public override void Execute(ModelEditHandler modelEditHandler)
        {
            modelEditHandler.AddOrUpdateNonCanvasObject(CoreNonCanvasObject);
        }
    }
}
