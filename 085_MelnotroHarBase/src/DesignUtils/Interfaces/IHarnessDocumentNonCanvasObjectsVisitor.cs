namespace Melnotro.Har.Base.DesignUtils.Interfaces;

/// <summary>
/// A visitor of a harness document's objects off the canvas (wire, cable, shield, twist and splice
/// data); each kind of harness document extends it with a Visit for each of them.
/// </summary>
public interface IHarnessDocumentNonCanvasObjectsVisitor
{
}
