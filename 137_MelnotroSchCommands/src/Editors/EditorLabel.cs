/*
 * Edits schematic labels: it moves them through an interactive location process and edits their
 * text in place through a modal process. On success, both edits resynchronise the library
 * parameters when the label is a parameter inside a schematic library.
 */
using System.Threading.Tasks;
using Melnotro.Dxp.Commands;
using Melnotro.Edp.Classes;
using Melnotro.Sch.DataModel;
using rt_basic;
using RT_SchDataModel;
using Rt_Schematic;
using RT_Workspace;
using SCHInterfaces;

namespace Melnotro.Sch.Commands.Editors
{
   public class EditorLabel : EditorGraphicalObject
   {

      // 
      //  overrides for Base Editor Algorithm
      //
      private readonly IPreferences preferences;
      public EditorLabel(IPreferences preferences)
      {
         this.preferences = preferences;
      }
      /// <summary>
      /// Returns false for objects that are not labels; otherwise it returns the result of the
      /// interactive move, which also decides whether the library sync runs.
      /// </summary>
      protected override async Task<bool> EditObjectLocationAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view)
      {
         ILabel label = graphicalObject as ILabel;
         if (label == null)
            return (false);

         // With snap-to-center on, the cursor is put on the label's center before the move starts.
         if (preferences.Get_SnapToCenter())
         {
            TLocation center = label.GetState_CenterLocation();
            view.SetState_PhysicalCursorXY(center.X, center.Y);
            view.UpdateLogicalCursorPosition();
         }

         ICmd cmd = ProcessFactory.GetProcessGraphicallyEditLabelLocationCmd(view, label);
         bool result = await RunInteractiveProcessAsync(cmd, view);

         // update library parameter from sym line if required
         if (result && (label.GetState_Container() is ISchLib lib))
         {
            if (graphicalObject is ISchParameter syncParam) lib.SynchronizeLibraryParameters(syncParam);
         }

         return result;
      }

      public override bool CanEditTextInPlace(IGraphicalObject graphicalObject)
      {
         bool result = CanEditTextInPlaceBase(graphicalObject);
         // Sheet file names ignore the base answer and are editable only when they are not
         // read-only.
         if (graphicalObject is ISch_SheetFileName sheetFileName)
         {
            result = !sheetFileName.GetState_IsFileNameReadOnly();
         }

         return result;
      }

      protected override async Task<bool> EditObjectTextInPlaceAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view)
      {
         ILabel label = graphicalObject as ILabel;

         if (label == null)
            return false;

         ISchDocument document = label.GetOwnerDocumentExt();
         if (graphicalObject is ISchParameter parameter)
         {
            // Rule parameters are never edited in place. Read-only values are refused only when
            // the owning document exists and is in an editor view.
            if (parameter.GetState_IsRule() || (parameter.GetState_ValueIsReadOnly() && document != null && document.IsInEditorView()))
               return false;
         }

         // Drawing is switched off while the in-place editor is shown; the finally block turns it
         // back on even if the process throws.
         label.SetState_EnableDraw(false);
         label.GraphicallyInvalidate();
         string saveText = label.GetState_Text();

         ICmd cmd = ProcessFactory.GetProcessGraphicallyInPlaceEditCmd(view, label);
         bool result = false;

         try
         {
            if (await RunModalInteractiveProcessAsync(cmd, view))
            {
               result = true;
            }
            else
            {
               // A cancelled edit puts back the text captured before the process started, so the
               // label ends as it began.
               label.SetState_Text(saveText);
            }

            // update library parameter from sym line if required
            if (result && (label.GetState_Container() is ISchLib lib))
            {
               if (graphicalObject is ISchParameter syncParam) lib.SynchronizeLibraryParameters(syncParam);
            }
         }
         finally
         {
            label.SetState_EnableDraw(true);
            label.GraphicallyInvalidate();
         }

         return result;
      }
   }
}
