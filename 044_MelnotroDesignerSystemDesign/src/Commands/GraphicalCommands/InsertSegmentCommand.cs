/*
 * Undoable command that places a poly segment into a region right after a given segment and takes
 * it out again on rollback. Both directions then notify the region that its segment list changed,
 * so anything observing the segments can refresh.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Melnotro.Infrastructure.Commands.Implementation;

namespace Melnotro.Designer.SystemDesign.Commands.GraphicalCommands
{
    public class InsertSegmentCommand : CommandBase
    {
        private readonly RegionDocumentItem region;
        private readonly DrawingPolySegment target;
        private readonly DrawingPolySegment insertAfter;

        public InsertSegmentCommand(RegionDocumentItem region, DrawingPolySegment target, DrawingPolySegment insertAfter)
        {
            this.region = region;
            this.target = target;
            this.insertAfter = insertAfter;
        }

        public override void Execute()
        {
            region.InsertAfter(target, insertAfter);
            region.NotifySegmentsChanged();
        }

        public override void Rollback()
        {
            // Rollback removes by reference, so it depends on Execute having inserted this same
            // target instance.
            region.RemoveSegment(target);
            region.NotifySegmentsChanged();
        }
    }
}
