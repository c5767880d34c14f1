/*
 * Applies a changed polygon segment to a region and undoes it by copying states into the same
 * segment object. The new state is cloned from the live segment in the constructor, so the segment
 * must already hold its edited values by then. The old state is supplied by the caller, or by
 * SegmentState through CloneOldSegment. Both directions copy into targetSegment in place rather
 * than replacing it, and then notify the region.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Region;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Melnotro.Infrastructure.Commands.Implementation;

namespace Melnotro.Designer.SystemDesign.Commands.GraphicalCommands
{
    public class ChangeSegmentCommand : CommandBase
    {
        private readonly RegionDocumentItem region;
        private readonly DrawingPolySegment newState;
        private readonly DrawingPolySegment oldState;
        private readonly DrawingPolySegment targetSegment;

        /// <summary>
        /// Takes the edited segment from SegmentState and a clone of its pre-edit state.
        /// </summary>
        public ChangeSegmentCommand(RegionDocumentItem region, SegmentState segmentState) 
            : this(region, segmentState.Segment, segmentState.CloneOldSegment())
        {
        }

        public ChangeSegmentCommand(RegionDocumentItem region, DrawingPolySegment changedSegment, DrawingPolySegment oldState)
        {
            this.region = region;
            targetSegment = changedSegment;
            // Cloned, so later edits to the live segment do not change what Execute reapplies on
            // redo.
            newState = (DrawingPolySegment)changedSegment.Clone();
            this.oldState = oldState;
        }

        public override void Execute()
        {
            newState.CopyTo(targetSegment);
            // The copy is in place, so the region is told explicitly that its segments changed.
            region.NotifySegmentsChanged();
        }

        public override void Rollback()
        {
            oldState.CopyTo(targetSegment);
            region.NotifySegmentsChanged();
        }
    }
}
