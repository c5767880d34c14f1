/*
 * Creates a segment remover bound to a given region document item.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Region.SegmentRemover
{
    public interface ISegmentRemoverFactory
    {
        ISegmentsRemover NewSegmentRemover(RegionDocumentItem target);
    }
}
