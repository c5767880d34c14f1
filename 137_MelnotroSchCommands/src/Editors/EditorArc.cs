/*
 * Places and edits arcs interactively. Placement first snaps the arc to the gridded cursor, then
 * runs up to three interactive steps in a fixed order: radius, start angle and end angle. A step
 * is skipped when the parameter string already supplied its value. PreProcessGraphicallyEdit sets
 * the three flags that both placement paths read, so it has to run before them. When an existing
 * arc is edited, the hit-test result picks which single step runs. Each step first moves the
 * physical cursor onto the arc point it edits.
 */
using System.Threading.Tasks;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Sch.CommandsAssembly.CommonSchGraphicalObjects;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using rt_basic;
using rt_world;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.Commands.Editors;

public class EditorArc : EditorGraphicalObject
{
    /// <summary>
    /// These flags are true when the matching key was absent from the parameter string, meaning
    /// that value still has to be chosen interactively.
    /// </summary>
    private bool needToEditRadius;
    private bool needToEditStartAngle;
    private bool needToEditEndAngle;

    private async Task<bool> EditRadiusAsync(IArc arc, ISCH_GraphicalViewInterface view)
    {
        // The cursor starts on the arc at the middle of its angular span, so the radius drag
        // begins at a point that lies on the arc.
        var recalculatedPosition = GeometryUtils.GetLocationFromAngle(arc.GetState_Location(), arc.GetState_Radius(), GeometryUtils.MidAngle(arc.GetState_StartAngle(), arc.GetState_EndAngle()));
        view.SetState_PhysicalCursorXY(recalculatedPosition.X, recalculatedPosition.Y);
        return await RunInteractiveProcessAsync(ProcessFactory.GetProcessGraphicallyEditArcRadiusCmd(view, arc), view, true);
    }

    private async Task<bool> EditStartAngleAsync(IArc arc, ISCH_GraphicalViewInterface view)
    {
        // The cursor starts at the arc's current start-angle end point, so the drag begins from
        // the existing value.
        var recalculatedPosition = GeometryUtils.GetLocationFromAngle(arc.GetState_Location(), arc.GetState_Radius(), arc.GetState_StartAngle());
        view.SetState_PhysicalCursorXY(recalculatedPosition.X, recalculatedPosition.Y);
        return await RunInteractiveProcessAsync(ProcessFactory.GetProcessGraphicallyEditArcStartAngleCmd(view, arc), view, true);
    }

    private async Task<bool> EditEndAngleAsync(IArc arc, ISCH_GraphicalViewInterface view)
    {
        var recalculatedPosition = GeometryUtils.GetLocationFromAngle(arc.GetState_Location(), arc.GetState_Radius(), arc.GetState_EndAngle());
        view.SetState_PhysicalCursorXY(recalculatedPosition.X, recalculatedPosition.Y);
        return await RunInteractiveProcessAsync(ProcessFactory.GetProcessGraphicallyEditArcEndAngleCmd(view, arc), view, true);
    }

    protected override async Task<bool> EditObjectPropertyAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view, TLocation location)
    {
        if (graphicalObject is not IArc arc)
        {
            return false;
        }

        // Only the three arc handles get arc-specific editing; any other hit is handled by the
        // base editor.
        switch (view.GetState_HitTestResult(arc, location.X, location.Y))
        {
            case THitTestResult.HitTest_EndAngle:
            {
                return await EditEndAngleAsync(arc, view);
            }
            case THitTestResult.HitTest_StartAngle:
            {
                return await EditStartAngleAsync(arc, view);
            }

            case THitTestResult.HitTest_Radius:
            {
                return await EditRadiusAsync(arc, view);
            }

            default:
                return await base.EditObjectPropertyAsync(graphicalObject, view, location);
        }
    }

    protected override async Task<TPlacementResult> RunPlacementProcessesAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view)
    {
        if (graphicalObject is not IArc arc)
        {
            return TPlacementResult.PlacementFailed;
        }

        var graphEditor = view.ObjectEditor();
        SetPlacementStatusBarMessage();
        view.UpdateLogicalCursorPosition();
        // Moves the arc by the gap between the gridded cursor and its location, so its location
        // lands on the cursor. For example, a location of (10,20) and a cursor at (30,25) move it
        // by (20,5).
        arc.MoveByXY(view.GetState_GriddedCursorX() - arc.GetState_Location().X, view.GetState_GriddedCursorY() - arc.GetState_Location().Y);
        // Starts as failed. In modal mode a declined location stays failed rather than becoming
        // cancelled.
        PlacementResult = TPlacementResult.PlacementFailed;

        if (await ChooseObjectLocationForPlacementAsync(arc, view))
        {
            PlacementResult = TPlacementResult.PlacementSucceeded;
        }
        else
        {
            if (!ModalMode)
            {
                PlacementResult = TPlacementResult.PlacementCancelled;
            }
        }

        switch (PlacementResult)
        {
            case TPlacementResult.PlacementSucceeded:
            {
                // Resets the result before the step chain. The steps compare against Cancelled,
                // and the last step sets Succeeded once it finishes.
                PlacementResult = default;
                await EditRadiusStepAsync();
                break;
            }

            case TPlacementResult.PlacementCancelled:
            {
                // After a cancel, the method returns Cancelled for now. Pressing Return later
                // resumes at the radius step, and the other action marks the placement as failed.
                graphEditor.RegisterCallback(TInteractiveEvent.EventType_Return, new InteractiveEventAsyncActions(EditRadiusStepAsync, () => PlacementResult = TPlacementResult.PlacementFailed, view));
                break;
            }

            default:
                PlacementResult = TPlacementResult.PlacementFailed;
                break;
        }

        return PlacementResult;

        // Each step either runs its edit or skips it when its flag is false, then chains to the
        // next step. If the edit returns false and the shared PlacementResult reads Cancelled, the
        // step instead registers a Return callback that continues with the next step.
        async Task EditRadiusStepAsync()
        {
            if (!needToEditRadius || await EditRadiusAsync(arc, view))
            {
                await EditStartAngleStepAsync();
                return;
            }

            if (PlacementResult == TPlacementResult.PlacementCancelled)
            {
                graphEditor.RegisterCallback(TInteractiveEvent.EventType_Return, new InteractiveEventAsyncActions(EditStartAngleStepAsync, () => PlacementResult = default, view));
            }
        }

        async Task EditStartAngleStepAsync()
        {
            if (!needToEditStartAngle || await EditStartAngleAsync(arc, view))
            {
                await EditEndAngleStepAsync();
                return;
            }

            if (PlacementResult == TPlacementResult.PlacementCancelled)
            {
                graphEditor.RegisterCallback(TInteractiveEvent.EventType_Return, new InteractiveEventAsyncActions(EditEndAngleStepAsync, () => PlacementResult = default, view));
            }
        }

        // As the last step, it marks placement succeeded when the end angle is done or not needed.
        async Task EditEndAngleStepAsync()
        {
            if (!needToEditEndAngle || await EditEndAngleAsync(arc, view))
            {
                PlacementResult = TPlacementResult.PlacementSucceeded;
            }
            else
            {
                if (PlacementResult == TPlacementResult.PlacementCancelled)
                {
                    // Return completes the placement as succeeded, and the other action resets the
                    // result to the enum default.
                    graphEditor.RegisterCallback(TInteractiveEvent.EventType_Return, new InteractiveEventActions(() => PlacementResult = TPlacementResult.PlacementSucceeded, () => PlacementResult = default));
                }
            }
        }
    }

    protected override void PreProcessGraphicallyEdit(string parameters)
    {
        // A key present in the parsed parameters means that value was given, so its interactive
        // step is turned off.
        var parsedParameters = ParameterUtils.ParseParametersStateString(parameters);
        needToEditRadius = !parsedParameters.ContainsKey("Radius");
        needToEditStartAngle = !parsedParameters.ContainsKey("StartAngle");
        needToEditEndAngle = !parsedParameters.ContainsKey("EndAngle");
    }

    protected override async Task<bool> PlaceParametricallyAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view, string parameters)
    {
        // The base placement runs first. A failure there, or an object that is not an arc, ends
        // the method with false.
        var result = await base.PlaceParametricallyAsync(graphicalObject, view, parameters);
        if (!result || graphicalObject is not IArc arc)
        {
            return false;
        }

        // The steps run in order, and the first one returning false skips every later step.
        if (needToEditRadius)
        {
            result = await EditRadiusAsync(arc, view);
        }

        if (result && needToEditStartAngle)
        {
            result = await EditStartAngleAsync(arc, view);
        }

        if (result && needToEditEndAngle)
        {
            result = await EditEndAngleAsync(arc, view);
        }

        return result;
    }
}
