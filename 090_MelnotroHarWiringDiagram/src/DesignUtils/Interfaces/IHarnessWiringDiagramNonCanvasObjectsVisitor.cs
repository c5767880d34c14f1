using Melnotro.Har.Base.DesignUtils.Interfaces;
using Melnotro.Sch.Layer2Base.Design.Interfaces;

namespace Melnotro.Har.WiringDiagram.DesignUtils.Interfaces;

/// <summary>
/// Visitor of a wiring diagram's objects off the canvas; a wiring diagram holds none of its own
/// (the wire, cable, shield and twist data are the layout drawing's), so it names no Visit.
/// </summary>
public interface IHarnessWiringDiagramNonCanvasObjectsVisitor : IHarnessDocumentNonCanvasObjectsVisitor, IObjectVisitor
{
}
