/*
 * Combines the base non-canvas objects visitor with the general object visitor and adds one Visit
 * overload for each of eight harness data types, so an implementer handles each type in its own
 * method.
 */
using Melnotro.Har.Base.DesignUtils.Interfaces;
using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;

namespace Melnotro.Har.LayoutDrawing.DesignUtils.Interfaces;

public interface IHarnessLayoutDrawingNonCanvasObjectsVisitor : IHarnessDocumentNonCanvasObjectsVisitor, IObjectVisitor
{
    void Visit(HarnessWireData harnessWireData);
    void Visit(HarnessSpliceData harnessSpliceData);
    void Visit(HarnessInlineSpliceData harnessInlineSpliceData);
    void Visit(HarnessNoConnectData harnessNoConnectData);
    void Visit(HarnessShieldData harnessShieldData);
    /// <summary>
    /// Shield data with a connection has its own overload, separate from plain shield data.
    /// </summary>
    void Visit(HarnessShieldWithConnectionData harnessShieldWithConnectionData);
    void Visit(HarnessTwistData harnessTwistData);
    void Visit(HarnessCableData harnessCableData);
}
