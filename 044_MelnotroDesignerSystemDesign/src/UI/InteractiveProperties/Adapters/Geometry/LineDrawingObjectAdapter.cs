using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Rt_SystemDesign;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.Geometry;

/// <summary>
/// The properties panel's object for a line (the adapter factory makes it by the item's type).
/// </summary>
public class LineDrawingObjectAdapter :
    GeometryDrawingObjectAdapter<LineDocumentItem>,
    IDrawingObjectLine
{
    public LineDrawingObjectAdapter(LineDocumentItem model, DrawingDocumentAdapter document)
        : base(model, document)
    {
    }

    public override ObjectType GetPrimitiveType()
    {
        return ObjectType.Line;
    }
}
