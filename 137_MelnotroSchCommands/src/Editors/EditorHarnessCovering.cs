/*
 * Edits and places harness layout coverings, each defined by a start point distance and an end
 * point distance. Placement records the covering's starting distances in two fields and hides the
 * covering while the user picks a start location, then an end location. It runs the same
 * Successful, Pending and Cancelled state machine as the cable editor, with a Tab-key callback
 * that resumes a stage in non-modal mode. ShouldIncrementString later checks the covering against
 * the recorded distances. Editing an existing covering hit-tests its start and end handles and
 * runs the matching location command.
 */
using System;
using System.Threading.Tasks;
using rt_basic;
using Rt_Schematic;
using RT_SchInteractive;
using SCHInterfaces;

namespace Melnotro.Sch.Commands.Editors
{
    public class EditorHarnessCovering : EditorGraphicalObject
    {
        /// <summary>
        /// Start and end point distances captured at the start of RunPlacementProcessesAsync.
        /// ShouldIncrementString compares the covering against them and writes them back when they
        /// differ.
        /// </summary>
        private long fOldPhysicalOffsetStart;
        private long fOldPhysicalOffsetEnd;

        /// <summary>
        /// For coverings the base answer is replaced, and the result is true only when both
        /// distances still equal the recorded ones. If either distance changed, both are restored
        /// to the recorded values and false is returned. For any other object the base answer
        /// stands.
        /// </summary>
        protected override bool ShouldIncrementString(IGraphicalObject globalObject)
        {
            var retVal = base.ShouldIncrementString(globalObject);
            if (!(globalObject is ISchHarnessLayoutCovering graphObj))
            {
                return retVal;
            }

            retVal = graphObj.GetState_PhysicalStartPointDistance() == fOldPhysicalOffsetStart && graphObj.GetState_PhysicalEndPointDistance() == fOldPhysicalOffsetEnd;
            if (!retVal)
            {
                graphObj.SetState_PhysicalStartPointDistance(fOldPhysicalOffsetStart);
                graphObj.SetState_PhysicalEndPointDistance(fOldPhysicalOffsetEnd);
            }

            return retVal;
        }

        protected override async Task<bool> EditObjectPropertyAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view, TLocation location)
        {
            var schHarnessLayoutCovering = graphicalObject as ISchHarnessLayoutCovering;
            if (schHarnessLayoutCovering == null)
            {
                return false;
            }

            var interactiveProcessFactory = Melnotro.Sch.Base.Utils.IoCProvider.Resolve<IInteractiveProcessFactory>();
            switch (view.GetState_HitTestResult(schHarnessLayoutCovering, location.X, location.Y))
            {
                case THitTestResult.eHit_CoveringStart:
                {
                    // Moves the physical cursor onto the start point, then copies its gridded
                    // position into the logical cursor, so the drag begins snapped to the grid.
                    view.SetState_PhysicalCursorXY(schHarnessLayoutCovering.GetStartPoint().X, schHarnessLayoutCovering.GetStartPoint().Y);
                    var state_GriddedCursor = view.GetState_GriddedCursor();
                    view.SetState_CursorX(state_GriddedCursor.X);
                    view.SetState_CursorY(state_GriddedCursor.Y);
                    var graphicallyEditLocationCmd = interactiveProcessFactory.CreateGraphicallyEditCoveringStartLocationCmd(view, schHarnessLayoutCovering);
                    return await RunInteractiveProcessAsync(graphicallyEditLocationCmd, view, true);
                }

                case THitTestResult.eHit_CoveringEnd:
                {
                    // Same cursor setup as for the start handle, using the end point.
                    view.SetState_PhysicalCursorXY(schHarnessLayoutCovering.GetEndPoint().X, schHarnessLayoutCovering.GetEndPoint().Y);
                    var state_GriddedCursor = view.GetState_GriddedCursor();
                    view.SetState_CursorX(state_GriddedCursor.X);
                    view.SetState_CursorY(state_GriddedCursor.Y);
                    var graphicallyEditLocationCmd = interactiveProcessFactory.CreateGraphicallyEditCoveringEndLocationCmd(view, schHarnessLayoutCovering);
                    return await RunInteractiveProcessAsync(graphicallyEditLocationCmd, view, true);
                }

                // Any other hit returns false, and this method does not defer to the base editor.
                default:
                    return false;
            }
        }

        protected override async Task<TPlacementResult> RunPlacementProcessesAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view)
        {
            if (!(graphicalObject is ISchHarnessLayoutCovering covering))
            {
                return TPlacementResult.ePlacementResult_PlacementCancelled;
            }

            fOldPhysicalOffsetStart = covering.GetState_PhysicalStartPointDistance();
            fOldPhysicalOffsetEnd = covering.GetState_PhysicalEndPointDistance();

            var graphEditor = view.ObjectEditor();

            DXP.Utils.StatusBarSetState(2, Utils.HitTabToEditMessage);
            view.UpdateLogicalCursorPosition();

            // Drawing stays off for the whole placement and is turned back on just before
            // returning, including when the end stage is left pending on a Tab callback.
            covering.SetState_EnableDraw(false);
            var interactiveProcessFactory = (IInteractiveProcessFactory)Melnotro.Sch.Base.Utils.IoCProvider.Resolve<ISchematicUtils>().InteractiveProcessFactory();

            PlacementResult = TPlacementResult.ePlacementResult_PlacementCancelled;
            // The first stage picks the start location. Success leads to the end stage, while
            // failure leaves Pending in non-modal mode and Cancelled in modal mode.
            if (await RunInteractiveProcessAsync(interactiveProcessFactory.CreateGraphicallyChooseCoveringStartLocationCmd(view, covering), view, true))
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
            }

            async Task EditEndLocationAsync()
            {
                if (await RunInteractiveProcessAsync(interactiveProcessFactory.CreateGraphicallyEditCoveringEndLocationCmd(view, covering), view, true))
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
                    // Failed is set before the end stage, so a failed end edit leaves Failed.
                    // Because the state is then no longer Pending, no callback is registered.
                    PlacementResult = TPlacementResult.ePlacementResult_PlacementFailed;
                    await EditEndLocationAsync();
                    break;
                case TPlacementResult.ePlacementResult_PlacementPending:
                    graphEditor.RegisterCallback(TInteractiveEvent.eInteractiveEvent_HitTab, new InteractiveEventAsyncActions(
                        EditEndLocationAsync,
                        () => PlacementResult = TPlacementResult.ePlacementResult_PlacementCancelled,
                        view));
                    break;
                default:
                    PlacementResult = TPlacementResult.ePlacementResult_PlacementCancelled;
                    break;
            }

            covering.SetState_EnableDraw(true);
            return PlacementResult;
        }
    }
}
