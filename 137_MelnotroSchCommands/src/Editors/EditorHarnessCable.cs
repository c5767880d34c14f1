/*
 * Places a harness cable in two interactive stages, first its location and then its top-right
 * corner, and keeps the outcome in the inherited PlacementResult. In modal mode a failed location
 * stage cancels the placement. Otherwise a failed stage leaves the result Pending, and a Tab-key
 * callback is registered so the user can resume the next stage later.
 */
using System;
using System.Threading.Tasks;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.Commands.Editors
{
    public class EditorHarnessCable : EditorRectangle
    {
        protected override async Task<TPlacementResult> RunPlacementProcessesAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view)
        {
            var harnessCable = graphicalObject as ISchHarnessCable;
            if (harnessCable == null)
            {
                return TPlacementResult.ePlacementResult_PlacementCancelled;
            }

            var graphEditor = view.ObjectEditor();

            DXP.Utils.StatusBarSetState(2, Utils.HitTabToEditMessage);
            view.UpdateLogicalCursorPosition();

            // Moves the cable so its location lands on the gridded cursor; for example, cursor
            // (100, 200) and location (40, 50) give a move of (60, 150).
            harnessCable.MoveByXY(view.GetState_GriddedCursorX() - harnessCable.GetState_Location().X, view.GetState_GriddedCursorY() - harnessCable.GetState_Location().Y);
            harnessCable.ResetDesignatorAndCommentPosition();

            // Cancelled is the default, and it survives only when the location stage fails in
            // modal mode.
            PlacementResult = TPlacementResult.ePlacementResult_PlacementCancelled;
            if (await ChooseObjectLocationForPlacementAsync(graphicalObject, view))
            {
                PlacementResult = TPlacementResult.ePlacementResult_PlacementSuccessful;
            }
            else if (!ModalMode)
            {
                PlacementResult = TPlacementResult.ePlacementResult_PlacementPending;
            }

            void CompletePlacement()
            {
                PlacementResult = TPlacementResult.ePlacementResult_PlacementSuccessful;
                harnessCable.ResetDesignatorAndCommentPosition();
            }

            async Task EditCornerAsync()
            {
                if (await EditTopRightCornerAsync(harnessCable, view))
                {
                    CompletePlacement();
                }
                else if (PlacementResult == TPlacementResult.ePlacementResult_PlacementPending)
                {
                    graphEditor.RegisterCallback(TInteractiveEvent.eInteractiveEvent_HitTab, new InteractiveEventActions(
                        CompletePlacement,
                        () => PlacementResult = TPlacementResult.ePlacementResult_PlacementFailed));
                }
            }

            switch (PlacementResult)
            {
                case TPlacementResult.ePlacementResult_PlacementSuccessful:
                    // Failed is set before the corner stage, so a corner edit that fails leaves
                    // Failed rather than Successful and registers no further callback.
                    PlacementResult = TPlacementResult.ePlacementResult_PlacementFailed;
                    await EditCornerAsync();
                    break;
                case TPlacementResult.ePlacementResult_PlacementPending:
                    graphEditor.RegisterCallback(TInteractiveEvent.eInteractiveEvent_HitTab, new InteractiveEventAsyncActions(
                        EditCornerAsync,
                        () => PlacementResult = TPlacementResult.ePlacementResult_PlacementCancelled,
                        view));
                    break;
                default:
                    PlacementResult = TPlacementResult.ePlacementResult_PlacementCancelled;
                    break;
            }

            return PlacementResult;
        }
    }
}
