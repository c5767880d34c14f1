/*
 * Places a harness twist as a rectangle in two steps: it is moved to the gridded cursor while a
 * location is chosen, then EditTopRightCornerAsync sets its top-right corner. Both steps report
 * through the inherited PlacementResult and Placing members, which the nested local function also
 * writes. Outside modal mode, an unfinished location step returns ePlacementProcessContinue and
 * leaves the corner step to a left-click callback on the object editor obtained at the start. Only
 * the designator position is reset, at each stage.
 */
namespace Melnotro.Sch.Commands.Editors
{
    using System.Threading.Tasks;
    using Melnotro.Sch.Commands.ProcessFactories;
    using Melnotro.Sch.Commands.ProcessFactories.PlacementFactories;
    using Melnotro.Sch.DataModel.EngineObjects.Editors.Rectangles;
    using Melnotro.Sch.DataModel.EngineObjects.SchDocument.GraphicalViews;
    using Melnotro.Sch.DataModel.EngineObjects.SchHarness.NotPlacedObjects;
    using Rt_Schematic;
    using SCHInterfaces;

    /// <summary>
    /// Class for editing Harness Twist object through dialog.
    /// </summary>
    public class EditorHarnessTwist : EditorRectangle
    {
        /// <summary>
        /// Runs all the processes that are required to place an graphical object.
        /// </summary>
        /// <param name="graphicalObject"> The graphical object being placed.</param>
        /// <param name="view"> The view to which the editor object belongs.</param>
        /// <returns> The placement result.</returns>
        protected override async Task<TPlacementResult> RunPlacementProcessesAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view)
        {
            if (!(graphicalObject is ISchHarnessTwist harnessTwist))
            {
                return TPlacementResult.ePlacementError;
            }

            // Fetched up front because RegisterPlacementEditingAsync captures it to register
            // further callbacks.
            var graphEditor = view.ObjectEditor();

            DXP.Utils.StatusBarSetState(2, Utils.HitTabToEditMessage);

            view.UpdateLogicalCursorPosition();

            // The offset is cursor minus location per axis; a gridded cursor at (300, 40) and a
            // location at (250, 60) give MoveByXY(50, -20), which puts the location on the cursor.
            harnessTwist.MoveByXY(view.GetState_GriddedCursorX() - harnessTwist.GetState_Location().X, view.GetState_GriddedCursorY() - harnessTwist.GetState_Location().Y);

            harnessTwist.ResetDesignatorPosition();

            // Starting at error keeps a rejected location in modal mode as an error; non-modal
            // mode changes it to continue so placement can go on after further input.
            this.PlacementResult = TPlacementResult.ePlacementError;
            if (await this.ChooseObjectLocationForPlacementAsync(graphicalObject, view))
            {
                this.PlacementResult = TPlacementResult.ePlacementOK;
            }
            else if (!this.ModalMode)
            {
                this.PlacementResult = TPlacementResult.ePlacementProcessContinue;
            }

            switch (this.PlacementResult)
            {
                // Placing is set and the corner edit is awaited here before returning.
                case TPlacementResult.ePlacementOK:
                    this.Placing = true;
                    await RegisterPlacementEditingAsync();
                    break;
                case TPlacementResult.ePlacementProcessContinue:
                    graphEditor.RegisterCallback(TInteractiveEvent.eInteractiveEvent_LeftClick, new InteractiveEventAsyncActions(
                        RegisterPlacementEditingAsync,
                        () => { this.Placing = false; },
                        view));
                    break;
                default:
                    this.Placing = false;
                    break;
            }

            return this.PlacementResult;

            // On success, the result becomes OK and the designator position is reset again; on
            // failure, nothing changes unless placement is still pending.
            async Task RegisterPlacementEditingAsync()
            {
                bool editResult = await this.EditTopRightCornerAsync(harnessTwist, view);
                if (editResult)
                {
                    this.PlacementResult = TPlacementResult.ePlacementOK;
                    harnessTwist.ResetDesignatorPosition();
                }
                else
                {
                    // A pending result means this run came from the left-click callback; another
                    // left-click callback is registered, whose actions finish with OK or error.
                    if (this.PlacementResult == TPlacementResult.ePlacementProcessContinue)
                    {
                        graphEditor.RegisterCallback(
                            TInteractiveEvent.eInteractiveEvent_LeftClick,
                            new InteractiveEventActions(
                            () =>
                            {
                                this.PlacementResult = TPlacementResult.ePlacementOK;
                                harnessTwist.ResetDesignatorPosition();
                            },
                            () =>
                            {
                                this.PlacementResult = TPlacementResult.ePlacementError;
                            }));
                    }
                }
            }
        }
    }
}
