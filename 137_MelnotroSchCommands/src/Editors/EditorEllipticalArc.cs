/*
 * Lets the user place and reshape an elliptical arc on a schematic view through chained
 * interactive processes. Four private helpers each put the physical cursor on one handle of the
 * arc, build the matching command from ProcessFactory and return whether
 * RunInteractiveProcessAsync succeeded. EditObjectPropertyAsync uses the hit-test result at a
 * clicked location to pick one of these helpers. RunPlacementProcessesAsync moves a new arc to the
 * gridded cursor, edits its location, then edits radius, secondary radius, start angle and end
 * angle in that order. The shared PlacementResult decides whether a failed step ends the chain or
 * hands the next step to a right-mouse callback.
 */
using System.Threading.Tasks;
using rt_basic;
using Rt_Schematic;
using Rt_SF_StateMachine;
using SCHInterfaces;

namespace Melnotro.Sch.Commands.Editors
{
    public class EditorEllipticalArc : EditorArc
    {
        /// <summary>
        /// The handle is derived from the centre, both radii and the start angle, so the drag
        /// begins where that end of the arc is drawn.
        /// </summary>
        private async Task<bool> EditStartAngleAsync(IEllipticalArc eArc, ISCH_GraphicalViewInterface view)
        {
            var loc =
                DataModel.EngineObjects.Utils.GeometryUtils.GetLocationFromAngleForEllipse(eArc.GetState_Location(),
                                                                                           eArc.GetState_Radius(),
                                                                                           eArc.GetState_SecondaryRadius(),
                                                                                           eArc.GetState_StartAngle());

            view.SetState_PhysicalCursorXY(loc.X, loc.Y);

            ICmd cmd = ProcessFactory.GetProcessGraphicallyEditEllipticalArcStartAngleCmd(view, eArc);

            return await RunInteractiveProcessAsync(cmd, view, true);
        }

        /// <summary>
        /// Mirrors EditStartAngleAsync, but puts the cursor at the point for the end angle and runs
        /// the end-angle command.
        /// </summary>
        private async Task<bool> EditEndAngleAsync(IEllipticalArc eArc, ISCH_GraphicalViewInterface view)
        {
            var loc =
                DataModel.EngineObjects.Utils.GeometryUtils.GetLocationFromAngleForEllipse(eArc.GetState_Location(),
                                                                                           eArc.GetState_Radius(),
                                                                                           eArc.GetState_SecondaryRadius(),
                                                                                           eArc.GetState_EndAngle());

            view.SetState_PhysicalCursorXY(loc.X, loc.Y);

            ICmd cmd = ProcessFactory.GetProcessGraphicallyEditEllipticalArcEndAngleCmd(view, eArc);

            return await RunInteractiveProcessAsync(cmd, view, true);
        }

        private async Task<bool> EditRadiusAsync(IEllipticalArc eArc, ISCH_GraphicalViewInterface view)
        {
            // The primary radius lies along X: centre (100, 50) with radius 30 puts the cursor at
            // (130, 50).
            view.SetState_PhysicalCursorXY(eArc.GetState_Location().X + eArc.GetState_Radius(),
                                           eArc.GetState_Location().Y);

            ICmd cmd = ProcessFactory.GetProcessGraphicallyEditArcRadiusCmd(view, eArc);

            return await RunInteractiveProcessAsync(cmd, view, true);
        }

        private async Task<bool> EditSecondaryRadiusAsync(IEllipticalArc eArc, ISCH_GraphicalViewInterface view)
        {
            // The secondary radius lies along Y: centre (100, 50) with secondary radius 20 puts
            // the cursor at (100, 70).
            view.SetState_PhysicalCursorXY(eArc.GetState_Location().X,
                                           eArc.GetState_Location().Y + eArc.GetState_SecondaryRadius());

            ICmd cmd = ProcessFactory.GetProcessGraphicallyEditEllipticalArcSecondaryRadiusCmd(view, eArc);

            return await RunInteractiveProcessAsync(cmd, view, true);
        }

        /// <summary>
        /// Returns false for anything that is not an IEllipticalArc; otherwise the handle under the
        /// location decides which single property is edited.
        /// </summary>
        protected override async Task<bool> EditObjectPropertyAsync(IGraphicalObject graphicalObject,
                                                                    ISCH_GraphicalViewInterface view,
                                                                    TLocation location)
        {
            if (!(graphicalObject is IEllipticalArc eArc))
            {
                return false;
            }

            THitTestResult hitTestResult = view.GetState_HitTestResult(eArc, location.X, location.Y);

            switch (hitTestResult)
            {
                // LocationPin edits the end angle and OriginPin the start angle; MajorAxisPin
                // edits the secondary radius and MinorAxisPin the primary radius.
                case THitTestResult.HitTestResult_LocationPin:
                    return await EditEndAngleAsync(eArc, view);
                case THitTestResult.HitTestResult_OriginPin:
                    return await EditStartAngleAsync(eArc, view);
                case THitTestResult.HitTestResult_MajorAxisPin:
                    return await EditSecondaryRadiusAsync(eArc, view);
                case THitTestResult.HitTestResult_MinorAxisPin:
                    return await EditRadiusAsync(eArc, view);
                default:
                    // Any other hit result is handled by EditorArc.
                    return await base.EditObjectPropertyAsync(eArc, view, location);
            }
        }

        protected override async Task<TPlacementResult> RunPlacementProcessesAsync(IGraphicalObject graphicalObject,
                                                                                   ISCH_GraphicalViewInterface view)
        {
            // An object that is not an elliptical arc reports NotComplete without touching the
            // view.
            if (!(graphicalObject is IEllipticalArc eArc))
            {
                return TPlacementResult.PlacementResult_NotComplete;
            }

            IObjectGraphicalEditor graphEditor = view.ObjectEditor();

            DXP.Utils.StatusBarSetState(2, Utils.HitTabToEditMessage);

            view.UpdateLogicalCursorPosition();

            // Moves by the difference so the arc's location lands on the gridded cursor: location
            // (100, 50) and cursor (120, 40) give a move of (20, -10).
            eArc.MoveByXY(view.GetState_GriddedCursorX() - eArc.GetState_Location().X,
                          view.GetState_GriddedCursorY() - eArc.GetState_Location().Y);

            // A successful location edit makes the result Complete, and a failed one in non-modal
            // mode makes it NotStarted, so NotComplete remains only after a failed modal edit.
            PlacementResult = TPlacementResult.PlacementResult_NotComplete;

            if (await EditObjectLocationAsync(eArc, view))
            {
                PlacementResult = TPlacementResult.PlacementResult_Complete;
            }
            else if (!ModalMode)
            {
                PlacementResult = TPlacementResult.PlacementResult_NotStarted;
            }

            switch (PlacementResult)
            {
                case TPlacementResult.PlacementResult_Complete:
                    // The result is NoAddition before the chain runs, and only a successful
                    // end-angle edit turns it back to Complete. A failed step therefore leaves
                    // NoAddition and registers no callback, because the steps register callbacks
                    // only while the result is NotStarted.
                    SetStateOnFail();
                    await EditObjectRadiusAsync();
                    break;
                case TPlacementResult.PlacementResult_NotStarted:
                    // Returns NotStarted at once and defers the whole shape edit to a right-mouse
                    // callback that starts at the radius step, with SetStateOnCancel as its second
                    // action.
                    graphEditor.RegisterCallback(TInteractiveEvent.InteractiveEvent_MouseRight,
                                                 new InteractiveEventAsyncActions(EditObjectRadiusAsync, SetStateOnCancel, view));
                    break;
                default:
                    // A failed modal location edit stays NotComplete.
                    SetStateOnCancel();
                    break;
            }

            return PlacementResult;

            // These setters write the editor's PlacementResult, so callbacks that fire after this
            // method has returned still change it.
            void SetStateOnFail() => PlacementResult = TPlacementResult.PlacementResult_NoAddition;

            void SetStateOnCancel() => PlacementResult = TPlacementResult.PlacementResult_NotComplete;

            void SetStateOnComplete() => PlacementResult = TPlacementResult.PlacementResult_Complete;

            // Last step: success sets Complete; on failure while NotStarted, a right-mouse
            // callback holding SetStateOnComplete and SetStateOnFail sets the final result.
            async Task EditObjectEndAngleAsync()
            {
                if (await EditEndAngleAsync(eArc, view))
                {
                    SetStateOnComplete();
                }
                else if (PlacementResult == TPlacementResult.PlacementResult_NotStarted)
                {
                    graphEditor.RegisterCallback(TInteractiveEvent.InteractiveEvent_MouseRight,
                                                 new InteractiveEventActions(SetStateOnComplete, SetStateOnFail));
                }
            }

            // On success each step awaits the next one. On failure while NotStarted, it hands the
            // following step, not a retry of itself, to a right-mouse callback with SetStateOnFail
            // as its second action.
            async Task EditObjectStartAngleAsync()
            {
                if (await EditStartAngleAsync(eArc, view))
                {
                    await EditObjectEndAngleAsync();
                }
                else if (PlacementResult == TPlacementResult.PlacementResult_NotStarted)
                {
                    graphEditor.RegisterCallback(TInteractiveEvent.InteractiveEvent_MouseRight,
                                                 new InteractiveEventAsyncActions(EditObjectEndAngleAsync, SetStateOnFail, view));
                }
            }

            // Entry of the chain, called directly after a completed location edit or from the
            // callback registered in the NotStarted case.
            async Task EditObjectRadiusAsync()
            {
                if (await EditRadiusAsync(eArc, view))
                {
                    await EditObjectSecondaryRadiusAsync();
                }
                else if (PlacementResult == TPlacementResult.PlacementResult_NotStarted)
                {
                    graphEditor.RegisterCallback(TInteractiveEvent.InteractiveEvent_MouseRight,
                                                 new InteractiveEventAsyncActions(EditObjectSecondaryRadiusAsync, SetStateOnFail, view));
                }
            }

            async Task EditObjectSecondaryRadiusAsync()
            {
                if (await EditSecondaryRadiusAsync(eArc, view))
                {
                    await EditObjectStartAngleAsync();
                }
                else if (PlacementResult == TPlacementResult.PlacementResult_NotStarted)
                {
                    graphEditor.RegisterCallback(TInteractiveEvent.InteractiveEvent_MouseRight,
                                                 new InteractiveEventAsyncActions(EditObjectStartAngleAsync, SetStateOnFail, view));
                }
            }
        }
    }
}
