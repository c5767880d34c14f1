/*
 * Edits and places ellipses through their primary and secondary radius handles. A hit on either
 * handle runs a process for that radius, with the cursor starting at angle 0 or 90 from the centre
 * at that radius. Placement chains three steps: location, radius and secondary radius, and each
 * successful step runs the next. In non-modal mode a failed step registers a cancel-event callback
 * that resumes the chain, so PlacementResult can change after the method returns. Parametric
 * placement edits only the radii its parameters leave out.
 */
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Rt_Schematic;
using System;
using System.Threading.Tasks;
using SCHInterfaces;

namespace Melnotro.Sch.Commands.Editors
{
    public class EditorEllipse : EditorGraphicalObject
    {
        private async Task<bool> EditRadiusAsync(
          IEllipse ellipse,
          ISCH_GraphicalViewInterface view)
        {
            // For a radius of 50 the cursor starts 50 units from the location along angle 0; the
            // secondary handle below uses 90 degrees instead.
            rt_basic.TLocation locationFromAngle = GeometryUtils.GetLocationFromAngle(ellipse.GetState_Location(), ellipse.GetState_Radius(), 0.0);
            view.SetState_PhysicalCursorXY(locationFromAngle.X, locationFromAngle.Y);
            ICmd cmd = this.ProcessFactory.GetProcessGraphicallyEditCircleRadiusCmd(view, (IGraphicalObject)ellipse);
            return await this.RunInteractiveProcessAsync(cmd, view);
        }

        private async Task<bool> EditSecondaryRadiusAsync(
          IEllipse ellipse,
          ISCH_GraphicalViewInterface view)
        {
            rt_basic.TLocation locationFromAngle = GeometryUtils.GetLocationFromAngle(ellipse.GetState_Location(), ellipse.GetState_SecondaryRadius(), 90.0);
            view.SetState_PhysicalCursorXY(locationFromAngle.X, locationFromAngle.Y);
            ICmd cmd = this.ProcessFactory.GetProcessGraphicallyEditEllipseSecondaryRadiusCmd(view, (IGraphicalObject)ellipse);
            return await this.RunInteractiveProcessAsync(cmd, view);
        }

        protected override async Task<bool> EditObjectPropertyAsync(
          IGraphicalObject graphicalObject,
          ISCH_GraphicalViewInterface view,
          rt_basic.TLocation location)
        {
            if (!(graphicalObject is IEllipse ellipse))
                return false;
            // Hits other than the two radius handles fall back to the base editor's property edit.
            switch (view.GetState_HitTestResult(ellipse, location.X, location.Y))
            {
                case THitTestResult.eRadiusHandle:
                    return await this.EditRadiusAsync(ellipse, view);
                case THitTestResult.eSecondaryRadiusHandle:
                    return await this.EditSecondaryRadiusAsync(ellipse, view);
                default:
                    return await base.EditObjectPropertyAsync(graphicalObject, view, location);
            }
        }

        protected override async Task<TPlacementResult> RunPlacementProcessesAsync(
          IGraphicalObject graphicalObject,
          ISCH_GraphicalViewInterface view)
        {
            if (!(graphicalObject is IEllipse ellipse))
                return TPlacementResult.ePlacementFailed;
            IObjectGraphicalEditor iObjEditor = view.ObjectEditor();

            // While placement is delayed, a failed secondary-radius edit registers a callback
            // whose success action still completes placement.
            async Task PlaceSecondaryRadiusAsync()
            {
                if (await this.EditSecondaryRadiusAsync(ellipse, view))
                    this.PlacementResult = TPlacementResult.ePlacementSucceeded;
                else if (this.PlacementResult == TPlacementResult.eDelayingPlacement)
                    iObjEditor.RegisterCallback(TInteractiveEvent.eInteractiveEventCancel, (IInteractiveEventActions)new InteractiveEventActions((System.Action)(() => this.PlacementResult = TPlacementResult.ePlacementSucceeded), (System.Action)(() => this.PlacementResult = default(TPlacementResult))));
            }

            // While placement is delayed, a failed radius edit registers an async callback that
            // goes on to the secondary radius rather than redoing the radius.
            async Task PlaceRadiusAsync()
            {
                if (await this.EditRadiusAsync(ellipse, view))
                    await PlaceSecondaryRadiusAsync();
                else if (this.PlacementResult == TPlacementResult.eDelayingPlacement)
                    iObjEditor.RegisterCallback(TInteractiveEvent.eInteractiveEventCancel, (IInteractiveEventActions)new InteractiveEventAsyncActions(PlaceSecondaryRadiusAsync, (System.Action)(() => this.PlacementResult = default(TPlacementResult)), view));
            }

            DXP.Utils.StatusBarSetState(2, Utils.HitTabToEditMessage);
            // The cursor is refreshed before the gridded coordinates are read to move the
            // ellipse's location onto them.
            view.UpdateLogicalCursorPosition();
            ellipse.MoveByXY(view.GetState_GriddedCursorX() - ellipse.GetState_Location().X, view.GetState_GriddedCursorY() - ellipse.GetState_Location().Y);
            // The result starts as failed. Only a non-modal failure to choose a location becomes
            // eDelayingPlacement, while a modal failure stays failed.
            this.PlacementResult = TPlacementResult.ePlacementFailed;
            if (await this.ChooseObjectLocationForPlacementAsync(ellipse, view))
                this.PlacementResult = TPlacementResult.ePlacementSucceeded;
            else if (!this.ModalMode)
                this.PlacementResult = TPlacementResult.eDelayingPlacement;
            switch (this.PlacementResult)
            {
                case TPlacementResult.ePlacementSucceeded:
                    // The result is reset to the enum default before the radius chain runs,
                    // because the chain's fallbacks register callbacks only when the result equals
                    // eDelayingPlacement.
                    this.PlacementResult = default(TPlacementResult);
                    await PlaceRadiusAsync();
                    break;
                case TPlacementResult.eDelayingPlacement:
                    // The radius chain is deferred to the cancel callback, and the method
                    // meanwhile returns eDelayingPlacement.
                    iObjEditor.RegisterCallback(TInteractiveEvent.eInteractiveEventCancel, (IInteractiveEventActions)new InteractiveEventAsyncActions(PlaceRadiusAsync, (System.Action)(() => this.PlacementResult = TPlacementResult.ePlacementFailed), view));
                    break;
                default:
                    this.PlacementResult = TPlacementResult.ePlacementFailed;
                    break;
            }
            // Returns whatever the chain left, which later callbacks may still overwrite.
            return this.PlacementResult;
        }

        protected override async Task<bool> PlaceParametricallyAsync(
          IGraphicalObject graphicalObject,
          ISCH_GraphicalViewInterface view,
          string parameters)
        {
            bool placed = await base.PlaceParametricallyAsync(graphicalObject, view, parameters);
            if (!placed)
                return false;
            // Non-ellipse objects count as placed once the base placement succeeds.
            if (!(graphicalObject is IEllipse ellipse))
                return true;
            // The radius is edited only if the parameters did not set it; the secondary radius is
            // likewise edited only when they do not name it.
            if (!parameters.Contains("Radius"))
                placed = await this.EditRadiusAsync(ellipse, view);
            // The result is that of the last edit run. With parameters "Radius=10", only the
            // secondary radius is edited and its outcome decides the result. With both names
            // present, the base result true stands.
            if (!parameters.Contains("SecondaryRadius"))
                placed = await this.EditSecondaryRadiusAsync(ellipse, view);
            return placed;
        }
    }
}
