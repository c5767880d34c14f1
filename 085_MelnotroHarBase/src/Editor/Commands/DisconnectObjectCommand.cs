/*
 * Abstract base for disconnect commands, holding the id of the canvas object that subclasses act
 * on.
 */
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.Base.Editor.Commands
{
    public abstract class DisconnectObjectCommand : Command
    {
        protected Layer2Id CoreCanvasObjectId { get; }

        protected DisconnectObjectCommand(Layer2Id coreCanvasObjectId)
        {
            CoreCanvasObjectId = coreCanvasObjectId;
        }
    }
}
