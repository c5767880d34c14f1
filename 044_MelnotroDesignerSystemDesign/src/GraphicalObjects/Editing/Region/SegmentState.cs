using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Region
{
    /// <summary>
    /// A region segment being edited and a copy of its geometry from before the edit.
    /// </summary>
    public class SegmentState
    {
        private readonly DrawingPolySegment oldSegment;

        public SegmentState(DrawingPolySegment segment)
        {
            Segment = segment;
            oldSegment = (DrawingPolySegment)segment.Clone();
        }

        public DrawingPolySegment Segment { get; }

        public DrawingPolySegment CloneOldSegment()
        {
            return (DrawingPolySegment)oldSegment.Clone();
        }
    }
}
