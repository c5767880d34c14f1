/*
 * Factory for vertex editors; all three take the same inputs, a region plus the previous, vertex
 * and next segments, and differ in the editor kind: simple, vertex-to-line or vertex-to-arc.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Region.VertexEditors
{
    public interface IVertexEditorsFactory
    {
        IVertexEditor NewSimpleVertexEditor(RegionDocumentItem region, DrawingPolySegment previousSegment,
                                            DrawingPolySegment vertexSegment, DrawingPolySegment nextSegment);
        IVertexEditor NewVertexToLineEditor(RegionDocumentItem region, DrawingPolySegment previousSegment,
                                                     DrawingPolySegment vertexSegment, DrawingPolySegment nextSegment);
        IVertexEditor NewVertexToArcEditor(RegionDocumentItem region, DrawingPolySegment previousSegment, DrawingPolySegment vertexSegment, DrawingPolySegment nextSegment);
    }
}
