/*
 * Handles interactive editing and placement of bus entries in a schematic view. A click anywhere
 * on an entry starts a location edit. Placement first snaps the entry to the gridded cursor and
 * then runs the end-1 edit process. In modal mode that edit decides the placement result at once.
 * Otherwise the result is reported as delayed and is settled later by a registered cancel callback
 * that writes PlacementResult.
 */
using System.Threading.Tasks;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.Commands.Editors
{
    public class EditorBusEntry : EditorLine
    {
        protected override async Task<bool> EditEnd1Async(
          ISchLine line,
          ISCH_GraphicalViewInterface view)
        {
            // Objects that are not bus entries are refused without touching the view.
            if (!(line is IBusEntry busEntry))
                return false;
            // The cursor is placed on the entry's current location, so the end-1 process starts
            // from where the entry already sits.
            view.SetState_PhysicalCursorXY(busEntry.GetState_Location().X, busEntry.GetState_Location().Y);
            return await this.RunInteractiveProcessAsync(this.ProcessFactory.GetProcessGraphicallyEditBusEntryEnd1Cmd(view, (IGraphicalObject)busEntry), view);
        }

        protected override async Task<bool> EditObjectPropertyAsync(
          IGraphicalObject graphicalObject,
          ISCH_GraphicalViewInterface view,
          rt_basic.TLocation location)
        {
            // The click location is not used: every hit on a bus entry leads to a location edit.
            return graphicalObject is IBusEntry busEntry && await this.EditObjectLocationAsync(busEntry, view);
        }

        protected override async Task<TPlacementResult> RunPlacementProcessesAsync(
          IGraphicalObject graphicalObject,
          ISCH_GraphicalViewInterface view)
        {
            TPlacementResult placementResult = TPlacementResult.ePlacementFailed;
            if (!(graphicalObject is IBusEntry busEntry))
                return placementResult;
            // The move is the difference between the gridded cursor and the current location, so
            // the location lands on the cursor; for example, location (10,20) with cursor (30,20)
            // moves by (20,0).
            busEntry.MoveByXY(view.GetState_GriddedCursorX() - busEntry.GetState_Location().X, view.GetState_GriddedCursorY() - busEntry.GetState_Location().Y);
            DXP.Utils.StatusBarSetState(2, Utils.HitTabToEditMessage);
            bool edited = await this.EditEnd1Async((ISchLine)busEntry, view);
            if (this.ModalMode)
            {
                placementResult = edited ? TPlacementResult.ePlacementSucceeded : TPlacementResult.ePlacementFailed;
            }
            else
            {
                // In non-modal mode the method returns eDelayingPlacement, and the final
                // PlacementResult comes from one of these two actions, one marking success and one
                // marking failure.
                IInteractiveEventActions eventActions = (IInteractiveEventActions)new InteractiveEventActions((System.Action)(() => this.PlacementResult = TPlacementResult.ePlacementSucceeded), (System.Action)(() => this.PlacementResult = TPlacementResult.ePlacementFailed));
                view.ObjectEditor().RegisterCallback(TInteractiveEvent.eInteractiveEventCancel, eventActions);
                placementResult = TPlacementResult.eDelayingPlacement;
            }
            return placementResult;
        }
    }
}
