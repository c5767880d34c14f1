/*
 * Factory creating an arc angle editor for a target segment and a second segment, given a polygon
 * rendering service.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Melnotro.Designer.SystemDesign.Services.PolygonRendering;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Region.PropertiesEditors
{
    public interface IPropertyEditorsFactory
    {
        IArcAngleEditor NewArcAngleEditor(DrawingPolySegment targetSegment, DrawingPolySegment secondSegment, IPolygonRenderingService polygonRenderingService);
    }
}
