/*
 * Connects a harness wire to a shield with connection. Execute resolves both ids through the
 * handler and stops quietly if either is absent or of another type. The wire is matched against
 * the shield's pin location, not a general location, within the handler's proximity delta. The
 * shield records the wire through ConnectPinWire only after the wire accepts. Both sides receive
 * the same processed-connection flag.
 */
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Editor;
using Melnotro.Har.Base.Editor.Commands;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.WiringDiagram.Editor.Commands;

/// <inheritdoc />
public class ConnectHarnessWireAndHarnessShieldWithConnectionCommand : ConnectObjectsCommand
{
    private Layer2Id WireId { get; }

    private Layer2Id ShieldWithConnectionId { get; }

    private bool IsProcessedConnection { get; }

    /// <summary>
    /// Initializes a new instance of <see cref="ConnectHarnessWireAndHarnessShieldWithConnectionCommand" />.
    /// </summary>
    /// <param name="wireId">Identifier of a harness wire.</param>
    /// <param name="shieldWithConnectionId">Identifier of a harness shield with connection.</param>
    /// <param name="isProcessedConnection">Value indicating whether the connection is a processed connection.</param>
    public ConnectHarnessWireAndHarnessShieldWithConnectionCommand(Layer2Id wireId, Layer2Id shieldWithConnectionId, bool isProcessedConnection)
    {
        WireId = wireId;
        ShieldWithConnectionId = shieldWithConnectionId;
        IsProcessedConnection = isProcessedConnection;
    }

    /// <inheritdoc />
    public override void Execute(ModelEditHandler modelEditHandler)
    {
        // A failed lookup or wrong type leaves the model untouched.
        if (modelEditHandler.GetObject(WireId) is not HarnessWire wire ||
            modelEditHandler.GetObject(ShieldWithConnectionId) is not HarnessShieldWithConnection shieldWithConnection)
        {
            return;
        }

        // The wire attaches at the shield's pin, so the pin location is what it is matched
        // against.
        Point shieldWithConnectionPinLocation = shieldWithConnection.PinLocation;

        var proximityDelta = modelEditHandler.GetProximityDelta();

        var isConnected = wire.ConnectShieldWithConnection(ShieldWithConnectionId, shieldWithConnectionPinLocation, proximityDelta, IsProcessedConnection);
        // The shield side is updated only when the wire side succeeded, which keeps the two
        // records consistent.
        if (isConnected)
        {
            shieldWithConnection.ConnectPinWire(WireId, IsProcessedConnection);
        }
    }
}
