/*
 * Edits pin text as a label, using only the base in-place check without the sheet-file-name rule.
 */
using SCHInterfaces;

namespace Melnotro.Sch.Commands.Editors
{
   public class EditorPinText : EditorLabel
   {
      public EditorPinText(IPreferences preferences) : base(preferences)
      {
      }

      public override bool CanEditTextInPlace(IGraphicalObject graphicalObject)
      {
         return CanEditTextInPlaceBase(graphicalObject);
      }
   }
}
