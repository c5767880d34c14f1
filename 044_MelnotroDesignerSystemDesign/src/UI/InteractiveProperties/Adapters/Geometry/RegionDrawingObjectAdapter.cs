using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Rt_SystemDesign;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.Geometry;

/// <summary>
/// The properties panel's object for a region (the adapter factory makes it by the item's type).
/// </summary>
public class RegionDrawingObjectAdapter :
    GeometryDrawingObjectAdapter<RegionDocumentItem>,
    IDrawingObjectRegion
{
    public RegionDrawingObjectAdapter(RegionDocumentItem model, DrawingDocumentAdapter document)
        : base(model, document)
    {
    }

    public override ObjectType GetPrimitiveType()
    {
        return ObjectType.Region;
    }
}
