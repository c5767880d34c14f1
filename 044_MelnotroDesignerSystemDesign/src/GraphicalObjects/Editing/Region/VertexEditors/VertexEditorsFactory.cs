using System.ComponentModel.Composition;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Region.VertexEditors
{
    // The region's vertex editors, which no file of the tree held: written from its caller (the properties panel's
    // region segment imports it to move a vertex).
    [Export(typeof(IVertexEditorsFactory))]
    public class VertexEditorsFactory : IVertexEditorsFactory
    {
        public IVertexEditor NewSimpleVertexEditor(RegionDocumentItem region, DrawingPolySegment previousSegment,
            DrawingPolySegment vertexSegment, DrawingPolySegment nextSegment) =>
            new VertexEditor(previousSegment, vertexSegment, nextSegment, VertexEditor.Edit.Move);

        public IVertexEditor NewVertexToLineEditor(RegionDocumentItem region, DrawingPolySegment previousSegment,
            DrawingPolySegment vertexSegment, DrawingPolySegment nextSegment) =>
            new VertexEditor(previousSegment, vertexSegment, nextSegment, VertexEditor.Edit.ToLine);

        public IVertexEditor NewVertexToArcEditor(RegionDocumentItem region, DrawingPolySegment previousSegment,
            DrawingPolySegment vertexSegment, DrawingPolySegment nextSegment) =>
            new VertexEditor(previousSegment, vertexSegment, nextSegment, VertexEditor.Edit.ToArc);
    }
}
