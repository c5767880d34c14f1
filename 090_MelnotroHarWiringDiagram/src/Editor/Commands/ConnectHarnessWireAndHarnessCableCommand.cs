using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Editor;
using Melnotro.Har.Base.Editor.Commands;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.WiringDiagram.Editor.Commands;

/// <inheritdoc />
public class ConnectHarnessWireAndHarnessCableCommand : ConnectObjectsCommand
{
    private Layer2Id WireId { get; }

    private Layer2Id CableId { get; }

    /// <summary>
    /// Initializes a new instance of <see cref="ConnectHarnessWireAndHarnessCableCommand" />.
    /// </summary>
    /// <param name="wireId">Identifier of a harness wire.</param>
    /// <param name="cableId">Identifier of a harness cable.</param>
    public ConnectHarnessWireAndHarnessCableCommand(Layer2Id wireId, Layer2Id cableId)
    {
        WireId = wireId;
        CableId = cableId;
    }

    /// <inheritdoc />
    public override void Execute(ModelEditHandler modelEditHandler)
    {
        // If either identifier does not resolve to an object of the expected type, including a
        // deleted or mismatched one, the command does nothing and does not report it.
        if (modelEditHandler.GetObject(WireId) is not HarnessWire wire ||
            modelEditHandler.GetObject(CableId) is not HarnessCable cable)
        {
            return;
        }

        // Both sides record the link with no position check. The wire is linked first and then the
        // cable, so each side keeps the other's identifier.
        wire.ConnectCable(CableId);
        cable.ConnectWire(WireId);
    }
}
