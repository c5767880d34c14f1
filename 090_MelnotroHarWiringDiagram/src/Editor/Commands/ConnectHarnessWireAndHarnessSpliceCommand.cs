using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Editor;
using Melnotro.Har.Base.Editor.Commands;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.WiringDiagram.Editor.Commands;

/// <inheritdoc />
public class ConnectHarnessWireAndHarnessSpliceCommand : ConnectObjectsCommand
{
    private Layer2Id WireId { get; }

    private Layer2Id SpliceId { get; }

    private bool IsProcessedConnection { get; }

    /// <summary>
    /// Initializes a new instance of <see cref="ConnectHarnessWireAndHarnessSpliceCommand" />.
    /// </summary>
    /// <param name="wireId">Identifier of a harness wire.</param>
    /// <param name="spliceId">Identifier of a harness splice.</param>
    /// <param name="isProcessedConnection">Value indicating whether the connection is a processed connection.</param>
    public ConnectHarnessWireAndHarnessSpliceCommand(Layer2Id wireId, Layer2Id spliceId, bool isProcessedConnection)
    {
        WireId = wireId;
        SpliceId = spliceId;
        IsProcessedConnection = isProcessedConnection;
    }

    /// <inheritdoc />
    public override void Execute(ModelEditHandler modelEditHandler)
    {
        // If either object is missing or has the wrong type, the command returns without changing
        // anything.
        if (modelEditHandler.GetObject(WireId) is not HarnessWire wire ||
            modelEditHandler.GetObject(SpliceId) is not HarnessSplice splice)
        {
            return;
        }

        Point spliceLocation = splice.Location;

        var proximityDelta = modelEditHandler.GetProximityDelta();

        // The wire checks the splice location against the proximity delta. If the result is false,
        // the splice is left untouched so neither side holds a one-sided link.
        var isConnected = wire.ConnectSplice(SpliceId, spliceLocation, proximityDelta, IsProcessedConnection);
        if (isConnected)
        {
            // The processed-connection flag is copied to the splice so both ends of the link carry
            // the same value.
            splice.ConnectWire(WireId, IsProcessedConnection);
        }
    }
}
