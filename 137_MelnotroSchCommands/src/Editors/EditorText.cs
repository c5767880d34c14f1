/*
 * Text editing for rectangle-based text frames. In-place editing is allowed per the base check,
 * except for notes that are collapsed. The in-place edit stops the frame from drawing while a
 * modal text command runs. The old text is restored if the command reports failure.
 */
namespace Melnotro.Sch.Commands.Editors
{
    using System;
    using System.Threading.Tasks;

    using SCHInterfaces;
    using Melnotro.Sch.Gui.Forms.ObjectInspector.WizardsEx;
    using RunControl.SchDefine;

    public class EditorText : EditorRectangle
    {
        /// <summary>
        /// Return true if the object can be edited inplace (via ctrl+double click)
        /// </summary>
        public override bool CanEditTextInPlace(IGraphicalObject graphicalObject) {
            bool basicCheck = CanEditTextInPlaceBase(graphicalObject);
            // Objects that fail the base check, and objects that are not notes, get the base
            // answer unchanged.
            if (!basicCheck || graphicalObject is not INote note)
                return basicCheck;

            return !note.GetState_Collapsed();
        }

        protected async override Task<bool> EditObjectTextInPlaceAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view) {
            if (graphicalObject is not ITextFrame textFrame)
                return false;

            // Drawing is switched off and the frame invalidated, so its normal rendering is
            // withdrawn while the editor is active.
            textFrame.SetState_EnableDraw(false);
            textFrame.GraphicallyInvalidate();

            bool result = false;
            // The text is saved before the command, because the command may change it even when it
            // ends in failure.
            string saveText = textFrame.GetState_Text();
            ICmd cmd = ProcessFactory.GetProcessGraphicallyInPlaceEditTextCmd(view, textFrame);
            try {
                if (await RunModalInteractiveProcessAsync(cmd, view, true)) {
                    result = true;
                }
                else {
                    textFrame.SetState_Text(saveText);
                }
            }
            finally {
                textFrame.SetState_EnableDraw(true);
                textFrame.GraphicallyInvalidate();
                view.SetFocus();
            }
            return result;
        }
    }
}
