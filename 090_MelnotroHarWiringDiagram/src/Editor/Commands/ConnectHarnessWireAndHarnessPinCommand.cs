using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Editor;
using Melnotro.Har.Base.Editor.Commands;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.WiringDiagram.Editor.Commands;

/// <inheritdoc />
public class ConnectHarnessWireAndHarnessPinCommand : ConnectObjectsCommand
{
    private Layer2Id WireId { get; }

    private Layer2Id PinId { get; }

    private bool IsProcessedConnection { get; }

    /// <summary>
    /// Initializes a new instance of <see cref="ConnectHarnessWireAndHarnessPinCommand" />.
    /// </summary>
    /// <param name="wireId">Identifier of a harness wire.</param>
    /// <param name="pinId">Identifier of a harness pin.</param>
    /// <param name="isProcessedConnection">Value indicating whether the connection is a processed connection.</param>
    public ConnectHarnessWireAndHarnessPinCommand(Layer2Id wireId, Layer2Id pinId, bool isProcessedConnection)
    {
        WireId = wireId;
        PinId = pinId;
        IsProcessedConnection = isProcessedConnection;
    }

    /// <inheritdoc />
    public override void Execute(ModelEditHandler modelEditHandler)
    {
        // If either identifier does not resolve to the expected type, the command returns and
        // changes nothing.
        if (modelEditHandler.GetObject(WireId) is not HarnessWire wire ||
            modelEditHandler.GetObject(PinId) is not HarnessPin pin)
        {
            return;
        }

        Point pinLocation = pin.Location;

        var proximityDelta = modelEditHandler.GetProximityDelta();

        // The pin's location and the handler's proximity delta let the wire decide whether the two
        // line up. The wire is updated first because its result decides whether the pin is linked
        // at all.
        var isConnected = wire.ConnectPin(PinId, pinLocation, proximityDelta, IsProcessedConnection);
        if (isConnected)
        {
            // The pin gets the same processed-connection flag as the wire, so both sides describe
            // the link the same way.
            pin.ConnectWire(WireId, IsProcessedConnection);
        }
    }
}
