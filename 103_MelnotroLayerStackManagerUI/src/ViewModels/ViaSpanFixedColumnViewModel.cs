/*
 * A column without a header of its own: the getter always returns an empty string and the setter
 * ignores any value.
 */
namespace Melnotro.LayerStackManager.UI.ViewModels
{
   public class ViaSpanFixedColumnViewModel : ViaSpanColumnViewModelBase
   {
      public ViaSpanFixedColumnViewModel(DocumentViewChildViewModelBase parentViewModel, ViaSpanColumnType columnType) : base(parentViewModel, columnType)
      {
      }

      public override string Header
      {
         get => string.Empty;
         protected set
         {
         }
      }
   }
}
