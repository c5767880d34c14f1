/*
 * Places collapsible rectangles by first setting the corner equal to the location, so the shape
 * starts with no size at its anchor, and then running the rectangle placement. Other objects fail
 * placement.
 */
using Rt_Schematic;
using System.Threading.Tasks;
using SCHInterfaces;

namespace Melnotro.Sch.Commands.Editors
{
    public class EditorCollapsibleRectangle : EditorRectangle
    {
        protected override async Task<TPlacementResult> RunPlacementProcessesAsync(
          IGraphicalObject graphicalObject,
          ISCH_GraphicalViewInterface view)
        {
            if (!(graphicalObject is ICollapsibleRectangle collapsibleRectangle))
                return TPlacementResult.ePlacementFailed;
            collapsibleRectangle.SetState_Corner(collapsibleRectangle.GetState_Location());
            return await base.RunPlacementProcessesAsync(graphicalObject, view);
        }
    }
}
