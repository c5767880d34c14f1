/*
 * Abstract base for edit commands that stores the target canvas object id for subclasses to use.
 */
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.Base.Editor.Commands
{
    public abstract class EditObjectCommand : Command
    {
        protected Layer2Id CoreCanvasObjectId { get; }

        protected EditObjectCommand(Layer2Id coreCanvasObjectId)
        {
            CoreCanvasObjectId = coreCanvasObjectId;
        }
    }
}
