/*
 * Factory for edge editors: moving a line or arc segment given its previous, next and a second
 * segment, turning a line into a vertex within a region, or turning a line into an arc.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Region.EdgeEditors
{
    public interface IEdgeEditorsFactory
    {
        IEdgeEditor NewLineMoveEditor(DrawingPolySegment previousSegment, DrawingPolySegment targetSegment,
                                      DrawingPolySegment nextSegment, DrawingPolySegment secondSegment);
        IEdgeEditor NewArcMoveEditor(DrawingPolySegment previousSegment, DrawingPolySegment targetSegment, DrawingPolySegment nextSegment, DrawingPolySegment secondSegment);

        IEdgeEditor NewLineToVertexEdgeEditor(RegionDocumentItem region,
                                              DrawingPolySegment targetSegment);
        IEdgeEditor NewLineToArcEdgeEditor(DrawingPolySegment targetSegment, DrawingPolySegment secondSegment);
    }
}
