/*
 * Chooses singular or plural by count: exactly 1 keeps the text, and any other value, including 0,
 * appends an s.
 */
namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane.ManagedEntities.ProjectParameters
{
   internal class PluralText
   {
      private readonly string text;
      private readonly int value;

      public PluralText(string text, int value)
      {
         this.text = text;
         this.value = value;
      }

      public override string ToString()
      {
         return value == 1
            ? text
            : text + "s";
      }
   }
}
