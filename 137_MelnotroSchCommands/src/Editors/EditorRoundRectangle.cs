/*
 * Adds corner-radius handles to rectangle editing for rounded rectangles. Each radius handle sits
 * inside a corner, offset by the x and y radius, with Location treated as the lower-left point and
 * Corner as the upper-right. A click on one of the four handles starts the matching radius edit,
 * and any other click goes to the rectangle editor for resizing or moving. Location and Corner are
 * then reordered with ConvertToPositiveSlope.
 */
namespace Melnotro.Sch.Commands.Editors
{
    using System.Threading.Tasks;
    using Rt_Schematic;
    using SCHInterfaces;
    using Basic;
    using rt_basic;

    public class EditorRoundRectangle : EditorRectangle
    {
        private async Task<bool> EditRadiusTopRightCornerAsync(SCHInterfaces.IRoundRectangle rectangle, ISCH_GraphicalViewInterface view)
        {
            // Places the cursor on the top-right radius handle before the edit; for example,
            // Corner (100, 60) with radii 10 and 5 puts it at (90, 55).
            view.SetState_PhysicalCursorXY(rectangle.GetState_Corner().X - rectangle.GetState_CornerXRadius(), rectangle.GetState_Corner().Y - rectangle.GetState_CornerYRadius());
            var cmd = ProcessFactory.GetProcessGraphicallyEditRoundRectRadiusTopRightCornerCmd(view, rectangle);
            return await this.RunInteractiveProcessAsync(cmd, view);
        }
        private async Task<bool> EditRadiusBottomRightCornerAsync(SCHInterfaces.IRoundRectangle rectangle, ISCH_GraphicalViewInterface view)
        {
            // Combines Corner.X with Location.Y: with Location (0, 0), Corner (100, 60) and radii
            // 10 and 5, the bottom-right handle is at (90, 5).
            view.SetState_PhysicalCursorXY(rectangle.GetState_Corner().X - rectangle.GetState_CornerXRadius(), rectangle.GetState_Location().Y + rectangle.GetState_CornerYRadius());
            var cmd = ProcessFactory.GetProcessGraphicallyEditRoundRectRadiusBottomRightCornerCmd(view, rectangle);
            return await this.RunInteractiveProcessAsync(cmd, view);
        }
        private async Task<bool> EditRadiusBottomLeftCornerAsync(SCHInterfaces.IRoundRectangle rectangle, ISCH_GraphicalViewInterface view)
        {
            view.SetState_PhysicalCursorXY(rectangle.GetState_Location().X + rectangle.GetState_CornerXRadius(), rectangle.GetState_Location().Y + rectangle.GetState_CornerYRadius());
            var cmd = ProcessFactory.GetProcessGraphicallyEditRoundRectRadiusBottomLeftCornerCmd(view, rectangle);
            return await this.RunInteractiveProcessAsync(cmd, view);
        }
        private async Task<bool> EditRadiusTopLeftCornerAsync(SCHInterfaces.IRoundRectangle rectangle, ISCH_GraphicalViewInterface view)
        {
            view.SetState_PhysicalCursorXY(rectangle.GetState_Location().X + rectangle.GetState_CornerXRadius(), rectangle.GetState_Corner().Y - rectangle.GetState_CornerYRadius());
            var cmd = ProcessFactory.GetProcessGraphicallyEditRoundRectRadiusTopLeftCornerCmd(view, rectangle);
            return await this.RunInteractiveProcessAsync(cmd, view);
        }

        /// <summary>
        /// Handles are tested in the order top-right, bottom-right, bottom-left, top-left, so when
        /// a small rectangle makes handles overlap, the earlier one wins. Only a click that misses
        /// all four reaches the resize and move handling in EditorRectangle.
        /// </summary>
        protected override async Task<bool> EditObjectPropertyAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view, TLocation location)
        {
            var rectangle = graphicalObject as IRoundRectangle;
            if (rectangle == null) return false;
            var result = false;
            var xradius = rectangle.GetState_CornerXRadius();
            var yradius = rectangle.GetState_CornerYRadius();
            if (view.IsPointOnSmallHandle(rectangle.GetState_Corner().X - xradius, rectangle.GetState_Corner().Y - yradius, location))
            {
                result = await this.EditRadiusTopRightCornerAsync(rectangle, view);
            }
            else if (view.IsPointOnSmallHandle(rectangle.GetState_Corner().X - xradius, rectangle.GetState_Location().Y + yradius, location))
            {
                result = await this.EditRadiusBottomRightCornerAsync(rectangle, view);
            }
            else if (view.IsPointOnSmallHandle(rectangle.GetState_Location().X + xradius, rectangle.GetState_Location().Y + yradius, location))
            {
                result = await this.EditRadiusBottomLeftCornerAsync(rectangle, view);
            }
            else if (view.IsPointOnSmallHandle(rectangle.GetState_Location().X + xradius, rectangle.GetState_Corner().Y - yradius, location))
            {
                result = await this.EditRadiusTopLeftCornerAsync(rectangle, view);
            }
            else
            {
                result = await base.EditObjectPropertyAsync(graphicalObject, view, location);
            }

            // Repeated here so that the radius-edit paths, which bypass EditorRectangle, also end
            // with Location and Corner reordered.
            var loc = rectangle.GetState_Location();
            var corner = rectangle.GetState_Corner();
            Melnotro.Sch.DataModel.EngineObjects.Utils.GeometryUtils.ConvertToPositiveSlope(ref loc, ref corner);
            rectangle.SetState_Location(loc);
            rectangle.SetState_Corner(corner);
            return result;
        }
    }
}
