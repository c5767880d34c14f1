using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Editor;
using Melnotro.Har.Base.Editor.Commands;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.WiringDiagram.Editor.Commands;

/// <inheritdoc />
public class ConnectHarnessWireAndHarnessNoConnectCommand : ConnectObjectsCommand
{
    private Layer2Id WireId { get; }

    private Layer2Id NoConnectId { get; }

    private bool IsProcessedConnection { get; }

    /// <summary>
    /// Initializes a new instance of <see cref="ConnectHarnessWireAndHarnessNoConnectCommand" />.
    /// </summary>
    /// <param name="wireId">Identifier of a harness wire.</param>
    /// <param name="noConnectId">Identifier of a harness no connect.</param>
    /// <param name="isProcessedConnection">Value indicating whether the connection is a processed connection.</param>
    public ConnectHarnessWireAndHarnessNoConnectCommand(Layer2Id wireId, Layer2Id noConnectId, bool isProcessedConnection)
    {
        WireId = wireId;
        NoConnectId = noConnectId;
        IsProcessedConnection = isProcessedConnection;
    }

    /// <inheritdoc />
    public override void Execute(ModelEditHandler modelEditHandler)
    {
        // If either object is missing or has the wrong type, the command returns without changing
        // anything.
        if (modelEditHandler.GetObject(WireId) is not HarnessWire wire ||
            modelEditHandler.GetObject(NoConnectId) is not HarnessNoConnect noConnect)
        {
            return;
        }

        Point noConnectLocation = noConnect.Location;

        var proximityDelta = modelEditHandler.GetProximityDelta();

        // The wire decides whether the marker's location lies within the proximity delta of its
        // geometry. When it does not, neither side is changed.
        var isConnected = wire.ConnectNoConnect(NoConnectId, noConnectLocation, proximityDelta, IsProcessedConnection);
        if (isConnected)
        {
            // The same processed-connection flag is passed to both sides so that their records
            // agree.
            noConnect.ConnectWire(WireId, IsProcessedConnection);
        }
    }
}
