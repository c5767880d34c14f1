using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Melnotro.Designer.SystemDesign.Services.PolygonRendering;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Region.PropertiesEditors
{
    // The region's property editors, which no file of the tree held: written from its caller (the properties
    // panel's region segment makes one to change an arc's angle).
    public class PropertyEditorsFactory : IPropertyEditorsFactory
    {
        public IArcAngleEditor NewArcAngleEditor(DrawingPolySegment targetSegment, DrawingPolySegment secondSegment,
            IPolygonRenderingService polygonRenderingService)
        {
            return new ArcAngleEditor(targetSegment);
        }
    }
}
