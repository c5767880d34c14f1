namespace Melnotro.Sch.Commands.Editors
{
    using System;
    using System.Threading.Tasks;
    using Melnotro.Sch.Commands.ProcessFactories;
    using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
    using Melnotro.Sch.DataModel.EngineObjects.Factories;
    using Melnotro.Sch.DataModel.EngineObjects.SchDocument.GraphicalViews;
    using Melnotro.Sch.DataModel.EngineObjects.SchHarness.NotPlacedObjects;
    using Rt_Schematic;
    using rt_basic;
    using SCHInterfaces;

    /// <summary>
    /// Class for editing Harness Splice object through dialog.
    /// </summary>
    public class EditorHarnessSplice : EditorGraphicalObject
    {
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
            var harnessSplice = graphicalObject as ISchHarnessSplice;
            if (harnessSplice == null)
            {
                return false;
            }

            ISchDocument doc = harnessSplice.GetOwnerDocumentExt();
            if (doc == null)
            {
                return false;
            }

            // The bounding box is read while the splice is still drawn, so the temporary label is
            // laid out over it.
            Basic.TCoordRect rect = harnessSplice.GetState_OwnBoundingRectangle();

            // A temporary plain label stands in for the splice, so the generic in-place text
            // editor can be used on it.
            ILabel labelIntf = (ILabel)ObjectsFactory.Instance.CreateObjectById(TObjectId.eLabel);
            doc.AddContainedObject(labelIntf);
            // Bounds are halved before adding so the sum cannot overflow. X works out to the left
            // edge: Left 100, Right 300 gives 50 + 150 - 100 = 100. Y is the vertical centre.
            TLocation loc = new TLocation()
            {
                X = (rect.Left / 2) + (rect.Right / 2) - Math.Abs(rect.Right - rect.Left) / 2,
                Y = (rect.Top / 2) + (rect.Bottom / 2),
            };
            labelIntf.SetState_Location(loc);
            labelIntf.SetState_FontId(harnessSplice.GetState_FontId());
            labelIntf.SetState_Color(harnessSplice.GetState_Color());
            labelIntf.SetState_Text(harnessSplice.GetState_Text());
            labelIntf.SetState_EnableDraw(false);

            // The splice is hidden while its text is edited; the finally always shows it again.
            harnessSplice.SetState_EnableDraw(false);
            harnessSplice.GraphicallyInvalidate();

            var cmd = ProcessFactory.GetProcessGraphicallyInPlaceEditCmd(view, labelIntf);

            bool result = false;
            try
            {
                if (await this.RunModalInteractiveProcessAsync(cmd, view, true))
                {
                    result = true;
                    // Text is copied back only when the edit is accepted.
                    harnessSplice.SetState_Text(labelIntf.GetState_Text());
                }
            }
            finally
            {
                // The finally removes the label and notifies the views, even if the edit throws.
                doc.RemoveContainedObject(labelIntf);
                doc.GetState_ViewNotifier().Notify_DeleteGrafObject(labelIntf);
                harnessSplice.SetState_EnableDraw(true);
                harnessSplice.GraphicallyInvalidate();
                view.Redraw();
            }

            return result;
        }
    }
}
