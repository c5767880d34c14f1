/*
 * Picks the item view model type for a transmission line element: via elements get the
 * via-specific view model and all others the general one, both built from the same three
 * arguments.
 */
using SIAnalyzer.Contracts.DataModel.Enums;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.Repositories;

namespace SIAnalyzer.UI.ViewModels
{
   public class TransmissionLineItemFactory
   {
      public TransmissionLineItemViewModel Create(
         ITransmissionLineElement         model,
         INetConstraintsWrapperDataModel? parentModel,
         ISIARepository                   repository)
      {
         if (model.ItemType == NetItemType.NetViaItem)
         {
            return new TransmissionLineViaItemViewModel(model, parentModel, repository);
         }

         return new TransmissionLineItemViewModel(model, parentModel, repository);
      }
   }
}
