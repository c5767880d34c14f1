/*
 * Segment creation driven by points: begin adding, edit, then confirm or cancel.
 */
using System.Windows;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Region.SegmentCreators
{
    public interface ISegmentsCreator
    {
        void BeginAddSegments(Point point);

        void EditSegments(Point point);

        void Confirm();

        void Cancel();
    }
}
