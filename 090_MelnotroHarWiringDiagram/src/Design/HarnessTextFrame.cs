/*
 * Wraps a schematic text frame for the harness wiring diagram. All state and copying come from
 * HarnessTextFrameBase; this class only adds its debugger text and forwards Accept to visitors
 * that implement IHarnessWiringDiagramObjectsVisitor, ignoring other visitors.
 */
namespace Melnotro.Har.WiringDiagram.Design;

using Melnotro.Har.Base.Design;
using Melnotro.Har.WiringDiagram.DesignUtils.Interfaces;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;

public class HarnessTextFrame : HarnessTextFrameBase
{
    // Constructors.

    public HarnessTextFrame(Layer2Id id, ISchDataTextFrame dataObject) : base(id, dataObject)
    {
    }

    /// <summary>Copy constructor.</summary>
    public HarnessTextFrame(HarnessTextFrame harnessTextFrame)
        : base(harnessTextFrame)
    {
    }

    protected override string DebuggerDisplay => $"HarnessTextFrame {Id}";

    // Public methods.

    public override void Accept(IObjectVisitor visitor)
    {
        (visitor as IHarnessWiringDiagramObjectsVisitor)?.Visit(this);
    }
}
