/*
 * Mirrors DisconnectHarnessBundleCommand from the connection point's side. It removes one bundle
 * link, or every link when no bundle id is given. Each removed bundle id is handed to a
 * bundle-side disconnect command so both objects stay consistent.
 */
using Melnotro.Har.Base.Editor;
using Melnotro.Har.Base.Editor.Commands;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.LayoutDrawing.Editor.Commands;

public class DisconnectHarnessConnectionPointCommand : DisconnectObjectCommand
{
    private Layer2Id BundleId { get; }

    public DisconnectHarnessConnectionPointCommand(Layer2Id connectionPointId)
        : this(connectionPointId, Layer2Id.Empty)
    {
    }

    public DisconnectHarnessConnectionPointCommand(Layer2Id connectionPointId, Layer2Id bundleId)
        : base(connectionPointId)
    {
        BundleId = bundleId;
    }

    public override void Execute(ModelEditHandler modelEditHandler)
    {
        if (modelEditHandler.GetObject(CoreCanvasObjectId) is not Design.HarnessConnectionPoint connectionPoint)
        {
            return;
        }

        // An empty bundle id, as set by the one-argument constructor, means disconnect all
        // bundles.
        if (BundleId != Layer2Id.Empty)
        {
            if (connectionPoint.DisconnectBundle(BundleId))
            {
                // Runs only when the point actually dropped the bundle. That return value is what
                // ends the back-and-forth between the two disconnect commands.
                var disconnectBundleCommand = new DisconnectHarnessBundleCommand(BundleId, CoreCanvasObjectId);
                disconnectBundleCommand.Execute(modelEditHandler);
            }
        }
        else
        {
            foreach (Layer2Id bundleId in connectionPoint.DisconnectBundles())
            {
                var disconnectBundleCommand = new DisconnectHarnessBundleCommand(bundleId, CoreCanvasObjectId);
                disconnectBundleCommand.Execute(modelEditHandler);
            }
        }
    }
}
