namespace Melnotro.Sch.Commands.Editors
{
    using System.Threading.Tasks;
    using Melnotro.Sch.Commands.ProcessFactories;
    using Melnotro.Sch.Commands.ProcessFactories.PlacementFactories;
    using Melnotro.Sch.DataModel.EngineObjects.SchDocument.GraphicalViews;
    using Melnotro.Sch.DataModel.EngineObjects.SchHarness.NotPlacedObjects;
    using Rt_Schematic;
    using SCHInterfaces;

    /// <summary>
    /// Class for editing Harness Layout Label object through dialog.
    /// </summary>
    public class EditorHarnessLayoutLabel : EditorGraphicalObject
    {
        /// <summary>
        /// Runs all the processes that are required to place an graphical object.
        /// </summary>
        /// <param name="graphicalObject"> The graphical object being placed.</param>
        /// <param name="view"> The view to which the editor object belongs.</param>
        /// <returns> The placement result.</returns>
        protected override async Task<TPlacementResult> RunPlacementProcessesAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view)
        {
            if (!(graphicalObject is ISchHarnessLayoutLabel layoutLabel))
            {
                return TPlacementResult.ePlacementError;
            }

            DXP.Utils.StatusBarSetState(2, Utils.HitTabToEditMessage);

            view.UpdateLogicalCursorPosition();

            // The label is snapped to the cursor grid before the location is chosen, so it starts
            // under the cursor.
            layoutLabel.MoveByXY(view.GetState_GriddedCursorX() - layoutLabel.GetState_Location().X, view.GetState_GriddedCursorY() - layoutLabel.GetState_Location().Y);

            // The designator and comment are placed once now for the preview, and again after
            // placement for the final position.
            layoutLabel.ResetDesignatorAndCommentPosition();

            bool objectLocationChosen = await this.ChooseObjectLocationForPlacementAsync(layoutLabel, view);

            if (this.ModalMode)
            {
                if (objectLocationChosen)
                {
                    this.PlacementResult = TPlacementResult.ePlacementOK;

                    // After the location is confirmed, the designator and comment are placed again
                    // to follow the final position.
                    layoutLabel.ResetDesignatorAndCommentPosition();
                }
                else
                {
                    this.PlacementResult = TPlacementResult.ePlacementError;
                }
            }
            else
            {
                view.ObjectEditor().RegisterCallback(TInteractiveEvent.eInteractiveEvent_LeftClick, new InteractiveEventActions(
                    () =>
                    {
                        this.PlacementResult = TPlacementResult.ePlacementOK;

                        layoutLabel.ResetDesignatorAndCommentPosition();
                    },
                    () =>
                    {
                        this.PlacementResult = TPlacementResult.ePlacementError;
                    }));
                this.PlacementResult = TPlacementResult.ePlacementProcessContinue;
            }

            return this.PlacementResult;
        }

        /// <summary>
        /// Checks if text of graphical object can be edited in-place.
        /// </summary>
        /// <param name="graphicalObject"> The graphical object.</param>
        /// <returns> True if text of graphical object can be edited in-place; False otherwise.</returns>
        public override bool CanEditTextInPlace(IGraphicalObject graphicalObject)
        {
            return this.CanEditTextInPlaceBase(graphicalObject);
        }

        /// <summary>
        /// Edits the graphical object text in-place.
        /// </summary>
        /// <param name="graphicalObject">The specified graphical object to have its text edited in-place.</param>
        /// <param name="view">The view that contains the specified graphical object.</param>
        /// <returns>True if the specified graphical object's text edited in-place successfully; otherwise, false.</returns>
        protected override async Task<bool> EditObjectTextInPlaceAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view)
        {
            if (!(graphicalObject is ISchHarnessLayoutLabel layoutLabel))
            {
                return false;
            }

            // The label is hidden while the editor draws its own text; the finally always shows it
            // again.
            layoutLabel.SetState_EnableDraw(false);
            layoutLabel.GraphicallyInvalidate();

            // The edit command changes the label's text directly, so this saved copy is put back
            // when the edit is cancelled.
            string saveText = layoutLabel.GetState_Text();

            var cmd = ProcessFactory.GetProcessGraphicallyInPlaceLayoutLabelCmd(view, layoutLabel);
            bool result = false;
            try
            {
                if (await this.RunModalInteractiveProcessAsync(cmd, view, true))
                {
                    result = true;
                }
                else
                {
                    layoutLabel.SetState_Text(saveText);
                }
            }
            finally
            {
                layoutLabel.SetState_EnableDraw(true);
                layoutLabel.GraphicallyInvalidate();
                // Focus goes back to the view once the modal edit ends, whether it was accepted or
                // not.
                view.SetFocus();
            }

            return result;
        }
    }
}
