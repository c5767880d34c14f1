/*
 * Changes an item's control points through its renderer and can undo the change. The renderer is
 * looked up from the page renderer on every call rather than being stored. Execute snapshots the
 * current control points before applying the new ones. Rollback swaps: it first takes a fresh
 * snapshot, then applies the previously saved points, leaving savedControlPoints holding the
 * points that were just replaced.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using Melnotro.Infrastructure.Commands.Implementation;
using System.Linq;

namespace Melnotro.Designer.SystemDesign.Commands.GraphicalCommands
{
    public class ChangeDocumentItemControlPointsCommand : CommandBase
    {
        /// <summary>
        /// Holds the points replaced by the last Execute or Rollback; ToArray copies them so later
        /// renderer changes do not alter the snapshot.
        /// </summary>
        private ControlPointData[] savedControlPoints;

        public ChangeDocumentItemControlPointsCommand(DrawingDocumentItem item, ControlPointData[] newControlPoints, IDrawingPageRenderer drawingPageRenderer)
        {
            NewControlPoints = newControlPoints;
            Item = item;
            DrawingPageRenderer = drawingPageRenderer;
        }

        public override void Execute()
        {
            var itemRenderer = DrawingPageRenderer.GetItemRenderer(Item);

            savedControlPoints = itemRenderer.ControlPoints.ToArray();
            itemRenderer.ApplyControlPointLocations(NewControlPoints);
        }

        /// <summary>
        /// The saved array is taken into a local before savedControlPoints is overwritten; without
        /// that, the method would reapply the points it just captured.
        /// </summary>
        public override void Rollback()
        {
            var itemRenderer = DrawingPageRenderer.GetItemRenderer(Item);
            var controlPointData = savedControlPoints;

            savedControlPoints = itemRenderer.ControlPoints.ToArray();
            itemRenderer.ApplyControlPointLocations(controlPointData);
        }

        public ControlPointData[] NewControlPoints { get; set; }
        public IDrawingPageRenderer DrawingPageRenderer { get; set; }
        public DrawingDocumentItem Item { get; set; }
    }
}
