/*
 * Deletes a harness bundle after disconnecting it from every connection point, so no point keeps a
 * link to a removed bundle. If the id is not a bundle, only the base delete runs.
 */
using Melnotro.Har.Base.Editor;
using Melnotro.Har.Base.Editor.Commands;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.LayoutDrawing.Editor.Commands;

public class DeleteHarnessBundleCommand : DeleteObjectCommand
{
    public DeleteHarnessBundleCommand(Layer2Id bundleId)
        : base(bundleId)
    {
    }

    public override void Execute(ModelEditHandler modelEditHandler)
    {
        if (modelEditHandler.GetObject(PlaceableObjectId) is Design.HarnessBundle bundle)
        {
            var disconnectBundleCommand = new DisconnectHarnessBundleCommand(bundle.Id);
            disconnectBundleCommand.Execute(modelEditHandler);
        }

        base.Execute(modelEditHandler);
    }
}
