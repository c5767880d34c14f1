/*
 * Removes the last segment; the only operation a remover exposes.
 */
namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Region.SegmentRemover
{
    public interface ISegmentsRemover
    {
        void RemoveLastSegment();
    }
}
