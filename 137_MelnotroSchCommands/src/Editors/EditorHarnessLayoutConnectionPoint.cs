namespace Melnotro.Sch.Commands.Editors
{
    using System;
    using System.Threading.Tasks;
    using Melnotro.Sch.Commands.Editors;
    using Melnotro.Sch.Commands.ProcessFactories;
    using Melnotro.Sch.Commands.ProcessFactories.PlacementFactories;
    using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
    using Melnotro.Sch.DataModel.EngineObjects.Factories;
    using Melnotro.Sch.DataModel.ObjectDragger;
    using Melnotro.Sch.DataModel.EngineObjects.SchDocument.GraphicalViews;
    using Melnotro.Sch.DataModel.EngineObjects.SchHarness.NotPlacedObjects;
    using Rt_Schematic;
    using rt_basic;
    using SCHInterfaces;

    /// <summary>
    /// Class for editing Harness Layout Connection Point object through dialog.
    /// </summary>
    public class EditorHarnessLayoutConnectionPoint : EditorGraphicalObject
    {
        /// <summary>
        /// Registers new instance of previously created object within specified container.
        /// </summary>
        /// <param name="view">Current view.</param>
        /// <param name="schDocument">Current schematic document.</param>
        /// <param name="globalObject">Object to register.</param>
        /// <param name="container">Container to register object in.</param>
        /// <returns>Registered object.</returns>
        protected override IGraphicalObject RegisterReplicateInContainer(ISCH_GraphicalViewInterface view, ISchDocument schDocument, IGraphicalObject globalObject, IGraphicalObject container)
        {
            // The base class registers the copy first, so the merge below sees it already inside
            // the document.
            IGraphicalObject graphicalObject = base.RegisterReplicateInContainer(view, schDocument, globalObject, container);

            // A replicated point may land on an existing one; merging here keeps one point per
            // location.
            this.OptimizeConnectionPoint(schDocument, graphicalObject);

            return graphicalObject;
        }

        /// <summary>
        /// Edits the specified graphical object location.
        /// </summary>
        /// <param name="graphicalObject">Graphical object to be edited.</param>
        /// <param name="view">The view to which the editor object belongs.</param>
        /// <returns>True if location of the specified graphical object was successfully changed; otherwise, false.</returns>
        public override async Task<bool> EditLocationAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view)
        {
            // The move is finished before the merge, so overlap is tested at the new location.
            bool result = await base.EditLocationAsync(graphicalObject, view);
            ISchDocument doc = graphicalObject.GetOwnerDocumentExt();

            // The merge runs even when the move reports false, since the point may still have
            // moved partway.
            this.OptimizeConnectionPoint(doc, graphicalObject);

            return result;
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
            var harnessLayoutConnectionPoint = graphicalObject as ISchHarnessLayoutConnectionPoint;
            if (harnessLayoutConnectionPoint == null)
            {
                return false;
            }

            ISchDocument doc = harnessLayoutConnectionPoint.GetOwnerDocumentExt();
            if (doc == null)
            {
                return false;
            }

            bool result = false;
            try
            {
                // The bounding box is read before anything is hidden, so the temporary label is
                // laid out over the drawn point.
                Basic.TCoordRect rect = harnessLayoutConnectionPoint.GetState_OwnBoundingRectangle();

                // A plain label stands in for the point, so the generic in-place text editor can
                // be used on it.
                ILabel labelIntf = (ILabel)ObjectsFactory.Instance.CreateObjectById(TObjectId.eLabel);
                try
                {
                    // The label is added to the document so the edit command can find it; the
                    // outer finally always takes it out again.
                    doc.AddContainedObject(labelIntf);
                    // Each bound is halved before adding so the sum cannot overflow. X is the
                    // centre minus half the width, which is the left edge: Left 100, Right 300
                    // gives 50 + 150 - 100 = 100. Y is the vertical centre.
                    TLocation loc = new TLocation()
                    {
                        X = (rect.Left / 2) + (rect.Right / 2) - Math.Abs(rect.Right - rect.Left) / 2,
                        Y = (rect.Top / 2) + (rect.Bottom / 2),
                    };
                    labelIntf.SetState_Location(loc);
                    labelIntf.SetState_FontId(harnessLayoutConnectionPoint.GetState_FontId());
                    labelIntf.SetState_Color(harnessLayoutConnectionPoint.GetState_Color());
                    labelIntf.SetState_Text(harnessLayoutConnectionPoint.GetState_Text());
                    // The label stays hidden, so only the edit box appears while editing.
                    labelIntf.SetState_EnableDraw(false);

                    // The point is hidden so the old text does not show under the edit box; the
                    // finally below always shows it again.
                    harnessLayoutConnectionPoint.SetState_EnableDraw(false);
                    harnessLayoutConnectionPoint.GraphicallyInvalidate();
                    try
                    {
                        var cmd = ProcessFactory.GetProcessGraphicallyInPlaceEditCmd(view, labelIntf);

                        // Text is copied back only when the edit is accepted; on cancel the point
                        // keeps its old text.
                        if (await this.RunModalInteractiveProcessAsync(cmd, view, true))
                        {
                            result = true;
                            harnessLayoutConnectionPoint.SetState_Text(labelIntf.GetState_Text());
                        }
                    }
                    finally
                    {
                        harnessLayoutConnectionPoint.SetState_EnableDraw(true);
                        harnessLayoutConnectionPoint.GraphicallyInvalidate();
                    }
                }
                finally
                {
                    // Removing the label and notifying the views drops it from the document and
                    // from any view that still holds it.
                    doc.RemoveContainedObject(labelIntf);
                    doc.GetState_ViewNotifier().Notify_DeleteGrafObject(labelIntf);
                }
            }
            finally
            {
                // The redraw runs last, after the label is gone and the point is visible again.
                view.Redraw();
            }

            return result;
        }

        /// <summary>
        /// Runs all the processes that are required to place an graphical object.
        /// </summary>
        /// <param name="graphicalObject"> The graphical object being placed.</param>
        /// <param name="view"> The view to which the editor object belongs.</param>
        /// <returns> The placement result.</returns>
        protected override async Task<TPlacementResult> RunPlacementProcessesAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view)
        {
            if (!(graphicalObject is ISchHarnessLayoutConnectionPoint harnessLayoutConnectionPoint))
            {
                return TPlacementResult.ePlacementError;
            }

            DXP.Utils.StatusBarSetState(2, Utils.HitTabToEditMessage);

            view.UpdateLogicalCursorPosition();

            // The point is moved by its offset to the snapped cursor, so it sits on the grid under
            // the cursor.
            harnessLayoutConnectionPoint.MoveByXY(view.GetState_GriddedCursorX() - harnessLayoutConnectionPoint.GetState_Location().X, view.GetState_GriddedCursorY() - harnessLayoutConnectionPoint.GetState_Location().Y);

            // The designator is reset after the move, so it starts next to the new location.
            harnessLayoutConnectionPoint.ResetDesignatorPosition();

            bool objectLocationChosen = await this.ChooseObjectLocationForPlacementAsync(harnessLayoutConnectionPoint, view);

            // In modal mode the choice is already made. Otherwise the result stays "continue"
            // until a left click sets OK or the cancel action sets Error.
            if (this.ModalMode)
            {
                this.PlacementResult = objectLocationChosen ? TPlacementResult.ePlacementOK : TPlacementResult.ePlacementError;
            }
            else
            {
                view.ObjectEditor().RegisterCallback(TInteractiveEvent.eInteractiveEvent_LeftClick, new InteractiveEventActions(
                    () =>
                    {
                        this.PlacementResult = TPlacementResult.ePlacementOK;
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
        /// Merges the given point with any points it overlaps in the document. Objects that are not
        /// connection points are ignored.
        /// </summary>
        private void OptimizeConnectionPoint(ISchDocument schDocument, IGraphicalObject graphicalObject)
        {
            if (graphicalObject is ISchHarnessLayoutConnectionPoint harnessLayoutConnectionPoint)
            {
                var harnessLayoutConnectionPoints = new System.Collections.Generic.List<IGraphicalObject>() { harnessLayoutConnectionPoint };
                OptimizeHarnessLayoutConnectionPoint.OptimizeOverlappedConnectionPoints(schDocument, harnessLayoutConnectionPoints);
            }
        }
    }
}
