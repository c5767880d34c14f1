/*
 * Internal contract for a segments creator that can be inverted.
 */
namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Region.SegmentCreators
{
    internal interface IInvertibleSegmentsCreator
    {
        void Invert();
    }
}
