namespace Melnotro.Har.Base.DesignUtils.Interfaces;

/// <summary>
/// A visitor of a harness document's objects on the canvas; each kind of harness document (wiring
/// diagram, layout drawing) extends it with a Visit for each of its objects.
/// </summary>
public interface IHarnessDocumentObjectsVisitor
{
}
