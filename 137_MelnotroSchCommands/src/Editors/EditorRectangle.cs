/*
 * Edits and places rectangles. A click on a border or corner handle starts a resize from that
 * side, and any other click goes to the base editor; afterwards Location and Corner are reordered
 * with GeometryUtils.ConvertToPositiveSlope. Placement first fixes the location, then drags the
 * top-right corner to set the size. In non-modal mode the corner step is deferred to a refresh
 * callback, and the outcome is tracked in PlacementResult rather than settled before returning.
 * Parametric placement reuses the same corner step, run modally, unless the parameters mention a
 * location.
 */
namespace Melnotro.Sch.Commands.Editors
{
    using System;
    using SCHInterfaces;
    using Basic;
    using rt_basic;
    using Rt_Schematic;
    using System.Threading.Tasks;
    using Melnotro.Sch.DataModel.EngineObjects.Utils;
    using Melnotro.Sch.Base.Utils;

    public class EditorRectangle : EditorGraphicalObject
    {
        /// <summary>
        /// Runs the interactive resize process that moves the edge or corner named by origin, and
        /// returns true when that process reports success.
        /// </summary>
        private async Task<bool> EditSizeAsync(SCHInterfaces.IRectangle rectangle, ISCH_GraphicalViewInterface view, TSizeChangeDirection origin)
        {
            var cmd = ProcessFactory.GetProcessGraphicallyEditRectSizeCmd(view, rectangle, origin);
            return await this.RunInteractiveProcessAsync(cmd, view);
        }

        /// <summary>Whether a harness shield's or twist's size is being placed (their editors set it).</summary>
        protected bool Placing { get; set; }

        /// <summary>
        /// Shared by interactive and parametric placement to set the size once the location is
        /// fixed.
        /// </summary>
        protected Task<bool> EditTopRightCornerAsync(SCHInterfaces.IRectangle rectangle, ISCH_GraphicalViewInterface view)
        {
            return this.EditSizeAsync(rectangle, view, TSizeChangeDirection.eScdTopRight);
        }

        /// <summary>
        /// Maps each of the eight border and corner hit results to its matching resize direction;
        /// any other value throws.
        /// </summary>
        private static TSizeChangeDirection ConvertOrigin(THitTestResult origin)
        {
            switch (origin)
            {
                case THitTestResult.eHitBtm:
                    return TSizeChangeDirection.eScdBottom;
                case THitTestResult.eHitTop:
                    return TSizeChangeDirection.eScdTop;
                case THitTestResult.eHitTopRight:
                    return TSizeChangeDirection.eScdTopRight;
                case THitTestResult.eHitBtmRight:
                    return TSizeChangeDirection.eScdBottomRight;
                case THitTestResult.eHitBtmLeft:
                    return TSizeChangeDirection.eScdBottomLeft;
                case THitTestResult.eHitLeft:
                    return TSizeChangeDirection.eScdLeft;
                case THitTestResult.eHitRight:
                    return TSizeChangeDirection.eScdRight;
                case THitTestResult.eHitTopLeft:
                    return TSizeChangeDirection.eScdTopLeft;
                default:
                    throw new Exception("Invalid argument");
            }
        }

        protected override async Task<bool> EditObjectPropertyAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view, TLocation location)
        {
            var result = false;
            var graphicalRectangle = graphicalObject as SCHInterfaces.IRectangle;
            if (graphicalRectangle == null) return false;

            var hitTestResult = view.GetState_HitTestResult(graphicalRectangle, location.X, location.Y);
            // The range test depends on the enum's order, and any value inside the range that
            // ConvertOrigin does not map would throw there.
            if (hitTestResult >= THitTestResult.eHitTopLeft && hitTestResult <= THitTestResult.eHitBtm)
            {
                result = await this.EditSizeAsync(graphicalRectangle, view, EditorRectangle.ConvertOrigin(hitTestResult));
            }
            else
            {
                result = await base.EditObjectPropertyAsync(graphicalRectangle, view, location);
            }
            // Runs after either branch, so whichever way the edit pulled the points, Location and
            // Corner are reordered by ConvertToPositiveSlope before the caller sees them.
            var c = graphicalRectangle.GetState_Location();
            var d = graphicalRectangle.GetState_Corner();
            GeometryUtils.ConvertToPositiveSlope(ref c, ref d);
            graphicalRectangle.SetState_Location(c);
            graphicalRectangle.SetState_Corner(d);
            return result;
        }

        protected override async Task<TPlacementResult> RunPlacementProcessesAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view)
        {
            var graphicalRectangle = graphicalObject as SCHInterfaces.IRectangle;
            if (graphicalRectangle == null) return TPlacementResult.ePlacementCancelled;

            var graphicalEditor = view.ObjectEditor();
            // Sets the size by dragging the top-right corner. On the deferred path PlacementResult
            // is still WaitingForLocation, so a failed drag there waits for one more refresh,
            // which settles the result as succeeded or failed. On the immediate path
            // PlacementResult was set to Failed first, so a failed drag simply leaves it Failed.
            Func<Task> editTopRightCornerAsync = async () =>
            {
                if (await this.EditTopRightCornerAsync(graphicalRectangle, view))
                {
                    this.PlacementResult = TPlacementResult.ePlacementSucceded;
                }
                else if (this.PlacementResult == TPlacementResult.ePlacementWaitingForLocation)
                {
                    graphicalEditor.RegisterCallback(TInteractiveEvent.eIE_Refresh, new InteractiveEventActions(
                        () => { this.PlacementResult = TPlacementResult.ePlacementSucceded; },
                        () => { this.PlacementResult = TPlacementResult.ePlacementFailed; }));
                }
            };
            base.SetPlacementStatusBarMessage();
            view.UpdateLogicalCursorPosition();
            // Moves the rectangle by the difference so that its location lands on the gridded
            // cursor; for example, location (10, 20) and cursor (50, 60) move it by (40, 40).
            graphicalRectangle.MoveByXY(view.GetState_GriddedCursorX() - graphicalRectangle.GetState_Location().X, view.GetState_GriddedCursorY() - graphicalRectangle.GetState_Location().Y);
            // Cancelled is the value kept when the location step fails in modal mode, and the
            // switch's default branch then confirms it.
            this.PlacementResult = TPlacementResult.ePlacementCancelled;
            if (await base.ChooseObjectLocationForPlacementAsync(graphicalObject, view))
            {
                this.PlacementResult = TPlacementResult.ePlacementSucceded;
            }
            else if (!this.ModalMode)
            {
                this.PlacementResult = TPlacementResult.ePlacementWaitingForLocation;
            }
            switch (this.PlacementResult)
            {
                case TPlacementResult.ePlacementSucceded:
                    // Set to Failed first so that a corner drag which does not succeed leaves
                    // placement failed.
                    this.PlacementResult = TPlacementResult.ePlacementFailed;
                    await editTopRightCornerAsync();
                    break;
                case TPlacementResult.ePlacementWaitingForLocation:
                    // In non-modal mode the corner step runs on the next refresh, and its cancel
                    // action marks placement cancelled. This method returns WaitingForLocation
                    // meanwhile.
                    graphicalEditor.RegisterCallback(TInteractiveEvent.eIE_Refresh, new InteractiveEventAsyncActions(
                        editTopRightCornerAsync,
                        () => { this.PlacementResult = TPlacementResult.ePlacementCancelled; },
                        view));
                    break;
                default:
                    this.PlacementResult = TPlacementResult.ePlacementCancelled;
                    break;
            }
            return this.PlacementResult;
        }

        protected override async Task<bool> PlaceParametricallyAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view, string parameters)
        {
            var rectangle = graphicalObject as SCHInterfaces.IRectangle;
            if (rectangle == null || await base.PlaceParametricallyAsync(graphicalObject, view, parameters) == false)
            {
                return false;
            }
            // If the parameters name a location (matched case-insensitively anywhere in the
            // string), placement finishes without the corner drag.
            if (parameters?.ContainsIgnoreCase("Location") == true)
            {
                return true;
            }

            // Forces modal mode for the corner drag and restores the caller's mode in the finally
            // block, even if the drag throws.
            var saveModalMode = this.ModalMode;
            this.ModalMode = true;
            try
            {
                return await this.EditTopRightCornerAsync(rectangle, view);
            }
            finally
            {
                this.ModalMode = saveModalMode;
            }
        }
    }
}
