/*
 * Deletes a harness connection point after running a disconnect-all for it, so every linked bundle
 * drops the point before the base delete removes it. If the id resolves to anything other than a
 * connection point, the disconnect step is skipped.
 */
using Melnotro.Har.Base.Editor;
using Melnotro.Har.Base.Editor.Commands;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.LayoutDrawing.Editor.Commands;

public class DeleteHarnessConnectionPointCommand : DeleteObjectCommand
{
    public DeleteHarnessConnectionPointCommand(Layer2Id connectionPointId)
        : base(connectionPointId)
    {
    }

    public override void Execute(ModelEditHandler modelEditHandler)
    {
        if (modelEditHandler.GetObject(PlaceableObjectId) is Design.HarnessConnectionPoint connectionPoint)
        {
            var disconnectConnectionPointCommand = new DisconnectHarnessConnectionPointCommand(connectionPoint.Id);
            disconnectConnectionPointCommand.Execute(modelEditHandler);
        }

        base.Execute(modelEditHandler);
    }
}
