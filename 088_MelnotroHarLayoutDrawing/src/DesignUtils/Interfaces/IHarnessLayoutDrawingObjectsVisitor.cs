/*
 * Combines the base document objects visitor with the general object visitor and adds Visit
 * overloads for seven layout drawing types.
 */
using Melnotro.Har.Base.DesignUtils.Interfaces;
using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;

namespace Melnotro.Har.LayoutDrawing.DesignUtils.Interfaces;

public interface IHarnessLayoutDrawingObjectsVisitor : IHarnessDocumentObjectsVisitor, IObjectVisitor
{
    /// <summary>
    /// C# picks an overload by the argument's compile-time type, so callers must pass the concrete
    /// type to reach these methods.
    /// </summary>
    void Visit(HarnessLayoutComponent harnessComponent);

    void Visit(HarnessLayoutLabel harnessLayoutLabel);

    void Visit(HarnessConnectionPoint harnessConnectionPoint);

    void Visit(HarnessBundle harnessBundle);

    void Visit(HarnessLayoutCovering harnessLayoutCovering);

    void Visit(HarnessLayoutTextFrame harnessTextFrame);

    void Visit(HarnessLayoutNote harnessNote);
}
