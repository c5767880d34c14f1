/*
 * Factory for segment creators bound to a region: straight, orthogonal or Corner45 lines, plus
 * orthogonal and Corner45 variants with arcs.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Region.SegmentCreators
{
    public interface ISegmentsCreatorsFactory
    {
        ISegmentsCreator NewStraightSegmentsCreator(RegionDocumentItem target);
        ISegmentsCreator NewOrthogonalSegmentsCreator(RegionDocumentItem target);
        ISegmentsCreator NewCorner45SegmentsCreator(RegionDocumentItem target);

        ISegmentsCreator NewOrthogonalArcSegmentsCreator(RegionDocumentItem target);
        ISegmentsCreator NewCorner45ArcSegmentsCreator(RegionDocumentItem target);
    }
}
