using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Editor;
using Melnotro.Har.Base.Editor.Commands;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.WiringDiagram.Editor.Commands;

/// <inheritdoc />
public class ConnectHarnessWireAndHarnessTwistCommand : ConnectObjectsCommand
{
    private Layer2Id WireId { get; }

    private Layer2Id TwistId { get; }

    /// <summary>
    /// Initializes a new instance of <see cref="ConnectHarnessWireAndHarnessTwistCommand" />.
    /// </summary>
    /// <param name="wireId">Identifier of a harness wire.</param>
    /// <param name="twistId">Identifier of a harness twist.</param>
    public ConnectHarnessWireAndHarnessTwistCommand(Layer2Id wireId, Layer2Id twistId)
    {
        WireId = wireId;
        TwistId = twistId;
    }

    /// <inheritdoc />
    public override void Execute(ModelEditHandler modelEditHandler)
    {
        // If either object is missing or has the wrong type, the command returns and changes
        // nothing.
        if (modelEditHandler.GetObject(WireId) is not HarnessWire wire ||
            modelEditHandler.GetObject(TwistId) is not HarnessTwist twist)
        {
            return;
        }

        // A twist link has no location check and no processed-connection flag. The wire and then
        // the twist each record the other's identifier.
        wire.ConnectTwist(TwistId);
        twist.ConnectWire(WireId);
    }
}
