/*
 * Breaks the bundle's link to one connection point, or to all of them when no point id is given.
 * Each break is mirrored on the point's side through DisconnectHarnessConnectionPointCommand.
 */
using Melnotro.Har.Base.Editor;
using Melnotro.Har.Base.Editor.Commands;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.LayoutDrawing.Editor.Commands;

public class DisconnectHarnessBundleCommand : DisconnectObjectCommand
{
    private Layer2Id ConnectionPointId { get; }

    public DisconnectHarnessBundleCommand(Layer2Id bundleId)
        : this(bundleId, Layer2Id.Empty)
    {
    }

    public DisconnectHarnessBundleCommand(Layer2Id bundleId, Layer2Id connectionPointId)
        : base(bundleId)
    {
        ConnectionPointId = connectionPointId;
    }

    public override void Execute(ModelEditHandler modelEditHandler)
    {
        if (modelEditHandler.GetObject(CoreCanvasObjectId) is not Design.HarnessBundle bundle)
        {
            return;
        }

        // Layer2Id.Empty comes from the one-argument constructor and selects the disconnect-all
        // branch.
        if (ConnectionPointId != Layer2Id.Empty)
        {
            if (bundle.DisconnectConnectionPoint(ConnectionPointId))
            {
                // Passing this bundle's id makes the point-side command detach only this bundle.
                // The two commands call each other until one side's disconnect call returns false.
                var disconnectConnectionPointCommand = new DisconnectHarnessConnectionPointCommand(ConnectionPointId, CoreCanvasObjectId);
                disconnectConnectionPointCommand.Execute(modelEditHandler);
            }
        }
        else
        {
            // Each id returned by DisconnectConnectionPoints gets its own point-side cleanup.
            foreach (Layer2Id connectionPointId in bundle.DisconnectConnectionPoints())
            {
                var disconnectConnectionPointCommand = new DisconnectHarnessConnectionPointCommand(connectionPointId, CoreCanvasObjectId);
                disconnectConnectionPointCommand.Execute(modelEditHandler);
            }
        }
    }
}
