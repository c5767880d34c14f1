using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Rt_SystemDesign;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.Geometry;

/// <summary>
/// The properties panel's object for a rectangle (the adapter factory makes it by the item's type).
/// </summary>
public class RectangleDrawingObjectAdapter :
    GeometryDrawingObjectAdapter<RectangleDocumentItem>,
    IDrawingObjectRectangle
{
    public RectangleDrawingObjectAdapter(RectangleDocumentItem model, DrawingDocumentAdapter document)
        : base(model, document)
    {
    }

    public override ObjectType GetPrimitiveType()
    {
        return ObjectType.Rectangle;
    }
}
