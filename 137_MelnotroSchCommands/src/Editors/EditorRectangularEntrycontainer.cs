/*
 * Edits and places rectangular entry containers. Hit testing sends a click to one of eight handle
 * editors. Each one puts the physical cursor on the matching corner or edge midpoint of the
 * container's full bounding rectangle and runs its own edit command. Inside hits and all unlisted
 * results move the container instead. Placement snaps the container to the gridded cursor, applies
 * default parameter offsets, and lets the user choose a location and then the size. In modal mode
 * these steps run in sequence; otherwise chained refresh callbacks carry them out and report the
 * outcome through PlacementResult.
 */
namespace Melnotro.Sch.Commands.Editors
{
    using System;
    using SCHInterfaces;
    using Rt_Schematic;
    using Basic;
    using rt_basic;
    using Melnotro.Sch.DataModel.EngineObjects.Models.Factories;
    using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
    using Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle;
    using Melnotro.Sch.Base.Utils;
    using System.Threading.Tasks;
    public class EditorRectangularEntrycontainer : EditorGraphicalObject
    {
        /// <summary>
        /// Each handle editor recomputes the full bounding rectangle, so the cursor starts on the
        /// handle where the container currently stands. Create takes the object set by ref and
        /// receives a default one here.
        /// </summary>
        private async Task<bool> EditTopRightCornerAsync(IRectangularGroup entryContainer, ISCH_GraphicalViewInterface view)
        {
            var objectSet = default(TObjectSet);
            var boundingRect = BoundingRectangleFactory.Instance.Create(TBoundingRectangleType.Full, entryContainer, ref objectSet).Calculate();
            view.SetState_PhysicalCursorXY(boundingRect.Right, boundingRect.Top);
            // The eight handle editors differ only in the cursor start point and in which
            // ProcessFactory command they run.
            var cmd = ProcessFactory.GetPGEditEntryContainerTopRightCornerCmd(view, entryContainer);
            return await this.RunInteractiveProcessAsync(cmd, view);
        }
        private async Task<bool> EditTopLeftCornerAsync(IRectangularGroup entryContainer, ISCH_GraphicalViewInterface view)
        {
            var objectSet = default(TObjectSet);
            var boundingRect = BoundingRectangleFactory.Instance.Create(TBoundingRectangleType.Full, entryContainer, ref objectSet).Calculate();
            view.SetState_PhysicalCursorXY(boundingRect.Left, boundingRect.Top);
            var cmd = ProcessFactory.GetPGEditEntryContainerTopLeftCornerCmd(view, entryContainer);
            return await this.RunInteractiveProcessAsync(cmd, view);
        }
        private async Task<bool> EditBottomRightCornerAsync(IRectangularGroup entryContainer, ISCH_GraphicalViewInterface view)
        {
            var objectSet = default(TObjectSet);
            var boundingRect = BoundingRectangleFactory.Instance.Create(TBoundingRectangleType.Full, entryContainer, ref objectSet).Calculate();
            view.SetState_PhysicalCursorXY(boundingRect.Right, boundingRect.Bottom);
            var cmd = ProcessFactory.GetPGEditEntryContainerBottomRightCornerCmd(view, entryContainer);
            return await this.RunInteractiveProcessAsync(cmd, view);
        }
        private async Task<bool> EditBottomLeftCornerAsync(IRectangularGroup entryContainer, ISCH_GraphicalViewInterface view)
        {
            var objectSet = default(TObjectSet);
            var boundingRect = BoundingRectangleFactory.Instance.Create(TBoundingRectangleType.Full, entryContainer, ref objectSet).Calculate();
            view.SetState_PhysicalCursorXY(boundingRect.Left, boundingRect.Bottom);
            var cmd = ProcessFactory.GetPGEditEntryContainerBottomLeftCornerCmd(view, entryContainer);
            return await this.RunInteractiveProcessAsync(cmd, view);
        }
        private async Task<bool> EditTopAsync(IRectangularGroup entryContainer, ISCH_GraphicalViewInterface view)
        {
            var objectSet = default(TObjectSet);
            var boundingRect = BoundingRectangleFactory.Instance.Create(TBoundingRectangleType.Full, entryContainer, ref objectSet).Calculate();
            // The top handle is the horizontal midpoint of the top edge; for example, Left 100 and
            // Right 300 put the cursor at X 200.
            view.SetState_PhysicalCursorXY((boundingRect.Left + boundingRect.Right) / 2, boundingRect.Top);
            var cmd = ProcessFactory.GetPGEditEntryContainerTopCmd(view, entryContainer);
            return await this.RunInteractiveProcessAsync(cmd, view);
        }
        private async Task<bool> EditBottomAsync(IRectangularGroup entryContainer, ISCH_GraphicalViewInterface view)
        {
            var objectSet = default(TObjectSet);
            var boundingRect = BoundingRectangleFactory.Instance.Create(TBoundingRectangleType.Full, entryContainer, ref objectSet).Calculate();
            view.SetState_PhysicalCursorXY((boundingRect.Left + boundingRect.Right) / 2, boundingRect.Bottom);
            var cmd = ProcessFactory.GetPGEditEntryContainerBottomCmd(view, entryContainer);
            return await this.RunInteractiveProcessAsync(cmd, view);
        }
        private async Task<bool> EditLeftAsync(IRectangularGroup entryContainer, ISCH_GraphicalViewInterface view)
        {
            var objectSet = default(TObjectSet);
            var boundingRect = BoundingRectangleFactory.Instance.Create(TBoundingRectangleType.Full, entryContainer, ref objectSet).Calculate();
            // The left and right handles sit at the vertical midpoint; for example, Bottom 0 and
            // Top 80 give Y 40.
            view.SetState_PhysicalCursorXY(boundingRect.Left, (boundingRect.Bottom + boundingRect.Top) / 2);
            var cmd = ProcessFactory.GetPGEditEntryContainerLeftCmd(view, entryContainer);
            return await this.RunInteractiveProcessAsync(cmd, view);
        }
        private async Task<bool> EditRightAsync(IRectangularGroup entryContainer, ISCH_GraphicalViewInterface view)
        {
            var objectSet = default(TObjectSet);
            var boundingRect = BoundingRectangleFactory.Instance.Create(TBoundingRectangleType.Full, entryContainer, ref objectSet).Calculate();
            view.SetState_PhysicalCursorXY(boundingRect.Right, (boundingRect.Bottom + boundingRect.Top) / 2);
            var cmd = ProcessFactory.GetPGEditEntryContainerRightCmd(view, entryContainer);
            return await this.RunInteractiveProcessAsync(cmd, view);
        }
        /// <summary>
        /// In this class it is called only from placement, and it is virtual so a subclass can
        /// supply a different size step. The container is invalidated before the sheet-symbol size
        /// process runs.
        /// </summary>
        protected virtual async Task<bool> EditSizeAsync(IRectangularGroup entryContainer, ISCH_GraphicalViewInterface view)
        {
            entryContainer.GraphicallyInvalidate();
            var cmd = ProcessFactory.GetProcessGraphicallyEditSheetSymbolSizeCmd(view, entryContainer);
            return await this.RunInteractiveProcessAsync(cmd, view);
        }
        protected override async Task<bool> EditObjectPropertyAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view, TLocation location)
        {
            var container = graphicalObject as IRectangularGroup;
            if (container == null) return false;

            // Corner and edge hits pick the matching handle editor, while eHitInside and every
            // unlisted result fall through to moving the whole container.
            switch (view.GetState_HitTestResult(container, location.X, location.Y))
            {
                case THitTestResult.eHitInside:
                    return await this.EditObjectLocationAsync(container, view);
                case THitTestResult.eHitBtmLeft:
                    return await this.EditBottomLeftCornerAsync(container, view);
                case THitTestResult.eHitTopLeft:
                    return await this.EditTopLeftCornerAsync(container, view);
                case THitTestResult.eHitTopRight:
                    return await this.EditTopRightCornerAsync(container, view);
                case THitTestResult.eHitBtmRight:
                    return await this.EditBottomRightCornerAsync(container, view);
                case THitTestResult.eHitLeft:
                    return await this.EditLeftAsync(container, view);
                case THitTestResult.eHitRight:
                    return await this.EditRightAsync(container, view);
                case THitTestResult.eHitTop:
                    return await this.EditTopAsync(container, view);
                case THitTestResult.eHitBtm:
                    return await this.EditBottomAsync(container, view);
                default:
                    return await this.EditObjectLocationAsync(container, view);
            }
        }
        protected override async Task<bool> EditObjectLocationAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view)
        {
            // The cursor is moved by Utils.MoveCursorForPreferences before the location command
            // starts from it.
            Utils.MoveCursorForPreferences(graphicalObject, view);
            var cmd = ProcessFactory.GetPGEditEntryContainerLocationCmd(view, graphicalObject);
            return await this.RunInteractiveProcessAsync(cmd, view);
        }
        protected override async Task<TPlacementResult> RunPlacementProcessesAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view)
        {
            var result = TPlacementResult.ePlacementCancelled;

            var entryContainer = graphicalObject as IRectangularGroup;
            if (entryContainer == null) return result;

            // Shows Utils.HitTabToEditMessage in status bar pane 2 while placing.
            DXP.Utils.StatusBarSetState(2, Utils.HitTabToEditMessage);

            view.UpdateLogicalCursorPosition();

            // Shifts the container so that its location sits on the gridded cursor;
            // OffsetParameters_Default is then applied before the user chooses a location.
            entryContainer.MoveByXY(view.GetState_GriddedCursorX() - entryContainer.GetState_Location().X, view.GetState_GriddedCursorY() - entryContainer.GetState_Location().Y);

            entryContainer.OffsetParameters_Default();

            if (await ChooseObjectLocationForPlacementAsync(graphicalObject, view))
            {
                result = TPlacementResult.ePlacementSucceded;
            }
            // In modal mode, location and size run in sequence. A failed size step turns a placed
            // container into Failed, while a failed location step stays Cancelled and skips
            // sizing.
            if (this.ModalMode)
            {
                if (result == TPlacementResult.ePlacementSucceded)
                {
                    var success = await this.EditSizeAsync(entryContainer, view);
                    result = success ? TPlacementResult.ePlacementSucceded : TPlacementResult.ePlacementFailed;
                }
            }
            else
            {
                // In non-modal mode, the size step is registered for the next refresh whatever the
                // location step returned. When that refresh fires, the size step runs, and a
                // second refresh callback then sets PlacementResult to Succeeded or Failed.
                // Cancelling before the first refresh sets it to Cancelled instead.
                view.ObjectEditor().RegisterCallback(TInteractiveEvent.eIE_Refresh, new InteractiveEventAsyncActions(async () =>
                {
                    await this.EditSizeAsync(entryContainer, view);
                    view.ObjectEditor().RegisterCallback(
                        TInteractiveEvent.eIE_Refresh,
                        new InteractiveEventActions(() => { this.PlacementResult = TPlacementResult.ePlacementSucceded; }, () => { this.PlacementResult = TPlacementResult.ePlacementFailed; })
                    );
                }, () => { this.PlacementResult = TPlacementResult.ePlacementCancelled; }, view));
                // This replaces even a Succeeded location result, since the final non-modal
                // outcome arrives later through PlacementResult.
                result = TPlacementResult.ePlacementWaitingForLocation;
            }
            return result;
        }
    }
}
