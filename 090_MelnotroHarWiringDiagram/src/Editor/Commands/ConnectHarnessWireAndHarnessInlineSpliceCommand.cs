/*
 * Connects a harness wire to an inline splice in the model, updating both sides. Execute looks up
 * both ids and does nothing if either is missing or of another type. The wire gets the splice's
 * two end locations and the handler's proximity delta. The splice records the wire only when the
 * wire reports that it accepted the connection.
 */
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Editor;
using Melnotro.Har.Base.Editor.Commands;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Har.WiringDiagram.Design.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.WiringDiagram.Editor.Commands;

/// <inheritdoc />
public class ConnectHarnessWireAndHarnessInlineSpliceCommand : ConnectObjectsCommand
{
    private Layer2Id WireId { get; }

    private Layer2Id InlineSpliceId { get; }

    private bool IsProcessedConnection { get; }

    /// <summary>
    /// Initializes a new instance of <see cref="ConnectHarnessWireAndHarnessInlineSpliceCommand" />.
    /// </summary>
    /// <param name="wireId">Identifier of a harness wire.</param>
    /// <param name="inlineSpliceId">Identifier of a harness inline splice.</param>
    /// <param name="isProcessedConnection">Value indicating whether the connection is a processed connection.</param>
    public ConnectHarnessWireAndHarnessInlineSpliceCommand(Layer2Id wireId, Layer2Id inlineSpliceId, bool isProcessedConnection)
    {
        WireId = wireId;
        InlineSpliceId = inlineSpliceId;
        IsProcessedConnection = isProcessedConnection;
    }

    /// <inheritdoc />
    public override void Execute(ModelEditHandler modelEditHandler)
    {
        // Either failed lookup or type mismatch makes the command a silent no-op.
        if (modelEditHandler.GetObject(WireId) is not HarnessWire wire ||
            modelEditHandler.GetObject(InlineSpliceId) is not HarnessInlineSplice inlineSplice)
        {
            return;
        }

        // An inline splice has two ends, so the wire is given both end locations rather than one
        // point.
        var (endLocation1, endLocation2) = inlineSplice.GetInlineEndsLocations();

        var proximityDelta = modelEditHandler.GetProximityDelta();

        var isConnected = wire.ConnectInlineSplice(InlineSpliceId, endLocation1, endLocation2, proximityDelta, IsProcessedConnection);
        // This guard keeps the splice from listing a wire that refused the connection.
        if (isConnected)
        {
            inlineSplice.ConnectInlineWire(WireId, IsProcessedConnection);
        }
    }
}
