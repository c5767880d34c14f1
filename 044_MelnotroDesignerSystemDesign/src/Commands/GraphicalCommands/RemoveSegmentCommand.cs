/*
 * Undoable removal of a poly segment from a region. Rollback reinserts the same segment after the
 * segment that preceded it.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Melnotro.Infrastructure.Commands.Implementation;

namespace Melnotro.Designer.SystemDesign.Commands.GraphicalCommands
{
    public class RemoveSegmentCommand(RegionDocumentItem region, DrawingPolySegment target) : CommandBase
    {
        /// <summary>
        /// The predecessor is captured when the command is constructed, so Rollback restores the
        /// position the segment had at creation time, not at execution time.
        /// </summary>
        private readonly DrawingPolySegment previousSegment = region.GetPreviousSegmentForIndex(region.GetIndexBySegment(target));

        public override void Execute()
        {
            region.RemoveSegment(target);
            region.NotifySegmentsChanged();
        }

        public override void Rollback()
        {
            region.InsertAfter(target, previousSegment);
            region.NotifySegmentsChanged();
        }
    }
}
