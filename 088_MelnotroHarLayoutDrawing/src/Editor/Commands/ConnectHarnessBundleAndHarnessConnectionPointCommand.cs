/*
 * Links a harness bundle and a connection point from both sides. The bundle is asked first, using
 * the point's current location and the editor's proximity delta as tolerance. The connection point
 * records the bundle only if the bundle accepts, so a rejected connection leaves both objects
 * unchanged.
 */
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Editor;
using Melnotro.Har.Base.Editor.Commands;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.LayoutDrawing.Editor.Commands;

public class ConnectHarnessBundleAndHarnessConnectionPointCommand : ConnectObjectsCommand
{
    private Layer2Id BundleId { get; }

    private Layer2Id ConnectionPointId { get; }

    private bool IsProcessedConnection { get; }

    public ConnectHarnessBundleAndHarnessConnectionPointCommand(Layer2Id bundleId, Layer2Id connectionPointId, bool isProcessedConnection)
    {
        BundleId = bundleId;
        ConnectionPointId = connectionPointId;
        IsProcessedConnection = isProcessedConnection;
    }

    public override void Execute(ModelEditHandler modelEditHandler)
    {
        if (modelEditHandler.GetObject(BundleId) is not Design.HarnessBundle bundle)
        {
            return;
        }

        if (modelEditHandler.GetObject(ConnectionPointId) is not Design.HarnessConnectionPoint connectionPoint)
        {
            return;
        }

        var point = connectionPoint.Location;
        int proximityDelta = modelEditHandler.GetProximityDelta();
        // The same IsProcessedConnection value goes to both sides, so the bundle and the point
        // record matching values.
        if (bundle.ConnectConnectionPoint(ConnectionPointId, point, proximityDelta, IsProcessedConnection))
        {
            connectionPoint.ConnectBundle(BundleId, IsProcessedConnection);
        }
    }
}
