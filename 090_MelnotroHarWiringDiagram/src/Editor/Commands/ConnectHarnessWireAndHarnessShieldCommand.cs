using Melnotro.Har.Base.Editor;
using Melnotro.Har.Base.Editor.Commands;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.WiringDiagram.Editor.Commands;

/// <inheritdoc />
public class ConnectHarnessWireAndHarnessShieldCommand : ConnectObjectsCommand
{
    private Layer2Id WireId { get; }

    private Layer2Id ShieldId { get; }

    /// <summary>
    /// Initializes a new instance of <see cref="ConnectHarnessWireAndHarnessShieldCommand" />.
    /// </summary>
    /// <param name="wireId">Identifier of a harness wire.</param>
    /// <param name="shieldId">Identifier of a harness shield.</param>
    public ConnectHarnessWireAndHarnessShieldCommand(Layer2Id wireId, Layer2Id shieldId)
    {
        WireId = wireId;
        ShieldId = shieldId;
    }

    /// <inheritdoc />
    public override void Execute(ModelEditHandler modelEditHandler)
    {
        // If either object is missing or has the wrong type, the command returns and changes
        // nothing.
        if (modelEditHandler.GetObject(WireId) is not HarnessWire wire ||
            modelEditHandler.GetObject(ShieldId) is not HarnessShield shield)
        {
            return;
        }

        // A shield link is made with no location check and no processed-connection flag. Both
        // sides are always updated once both objects resolve.
        wire.ConnectShield(ShieldId);
        shield.ConnectWire(WireId);
    }
}
