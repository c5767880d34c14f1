/*
 * Edits and places schematic lines by their two ends: GetState_Location is the first end and
 * GetState_Corner the second. Clicking a small handle on either end starts that end's interactive
 * edit. Placement runs the first-end edit and then the second, with PlacementResult shared between
 * them. In non-modal mode the second end is deferred into a right-button callback.
 */
using System;
using System.Threading.Tasks;
using Melnotro.Dxp.Commands;
using Melnotro.Edp.Classes;
using Melnotro.Sch.DataModel.EngineObjects;
using Rt_Schematic;
using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.Commands.Editors
{
    public class EditorLine : EditorGraphicalObject
    {
        /// <summary>
        /// Puts the cursor on the second end before starting its process, so dragging begins from
        /// that point.
        /// </summary>
        private async Task<bool> EditEnd2Async(ISchLine line, ISCH_GraphicalViewInterface view)
        {
            view.SetState_PhysicalCursorXY(line.GetState_Corner().X, line.GetState_Corner().Y);

            ICmd cmd = ProcessFactory.GetProcessGraphicallyEditLineEnd2Cmd(view, line);
            return (await RunInteractiveProcessAsync(cmd, view));
        }

        /// <summary>
        /// Being virtual, it can be overridden, and placement uses it as well as handle clicks.
        /// </summary>
        protected virtual async Task<bool> EditEnd1Async(ISchLine line, ISCH_GraphicalViewInterface view)
        {
            view.SetState_PhysicalCursorXY(line.GetState_Location().X, line.GetState_Location().Y);

            ICmd cmd = ProcessFactory.GetProcessGraphicallyEditLineEnd1Cmd(view, line);
            return (await RunInteractiveProcessAsync(cmd, view));
        }

        protected override async Task<bool> EditObjectPropertyAsync(IGraphicalObject graphicalObject,
            ISCH_GraphicalViewInterface view, TLocation location)
        {
            var line = graphicalObject as ISchLine;
            if (line == null)
                return false;
            // The second end is tested first, so when both ends lie under the clicked handle the
            // second end is edited. Clicks on neither end fall back to the base behaviour.
            if (view.IsPointOnSmallHandle(line.GetState_Corner().X, line.GetState_Corner().Y, location))
            {
                return await EditEnd2Async(line, view);
            }

            if (view.IsPointOnSmallHandle(line.GetState_Location().X, line.GetState_Location().Y, location))
            {
                return await EditEnd1Async(line, view);
            }

            return (await base.EditObjectPropertyAsync(graphicalObject, view, location));
        }

        protected override async Task<Rt_Schematic.TPlacementResult> RunPlacementProcessesAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view)
        {
            var line = graphicalObject as ISchLine;
            if (line == null)
                return Rt_Schematic.TPlacementResult.PlacementAborted;

            var graphEditor = view.ObjectEditor();

            // Status bar slot 2 shows the hint that Tab edits the object before placing.
            DXP.Utils.StatusBarSetState(2, Utils.HitTabToEditMessage);
            view.UpdateLogicalCursorPosition();
            // Moves the line so its first end sits on the gridded cursor; for example, cursor
            // (200,100) and first end (50,40) give MoveByXY(150,60).
            line.MoveByXY(view.GetState_GriddedCursorX() - line.GetState_Location().X, view.GetState_GriddedCursorY() - line.GetState_Location().Y);

            // Defaults to aborted, which stays only when the first end fails in modal mode.
            PlacementResult = Rt_Schematic.TPlacementResult.PlacementAborted;

            if (await EditEnd1Async(line, view))
                PlacementResult = Rt_Schematic.TPlacementResult.PlaceAnyway;
            else if (!ModalMode)
                PlacementResult = Rt_Schematic.TPlacementResult.PlaceThisInstead;

            // Success means PlaceAnyway. Failure while deferred registers another right-button
            // callback that ends as PlaceAnyway or PlacementOK.
            async Task EditSecondEndAsync()
            {
                if (await EditEnd2Async(line, view))
                    PlacementResult = Rt_Schematic.TPlacementResult.PlaceAnyway;
                else if (PlacementResult == Rt_Schematic.TPlacementResult.PlaceThisInstead)
                    graphEditor.RegisterCallback(TInteractiveEvent.ieButtonRight, new InteractiveEventActions(() => PlacementResult = Rt_Schematic.TPlacementResult.PlaceAnyway, () => PlacementResult = Rt_Schematic.TPlacementResult.PlacementOK));
            }

            switch (PlacementResult)
            {
                case Rt_Schematic.TPlacementResult.PlaceAnyway:
                    // Reset to PlacementOK before the second end, so a failed second edit, which
                    // only acts on PlaceThisInstead, still counts the line as placed.
                    PlacementResult = Rt_Schematic.TPlacementResult.PlacementOK;
                    await EditSecondEndAsync();
                    break;
                case Rt_Schematic.TPlacementResult.PlaceThisInstead:
                    graphEditor.RegisterCallback(TInteractiveEvent.ieButtonRight, new InteractiveEventAsyncActions(EditSecondEndAsync, () => PlacementResult = Rt_Schematic.TPlacementResult.PlacementAborted, view));
                    break;
                default:
                    PlacementResult = Rt_Schematic.TPlacementResult.PlacementAborted;
                    break;
            }

            return PlacementResult;
        }
    }
}
