/*
 * Edits a BOM item's part choice in a modal dialog and writes the accepted values back. The public
 * method sets the owning solution's rank to zero while the edit runs. On success it notifies the
 * item that supply solutions changed and gives the saved rank to the solution that now holds the
 * edited part choice; on failure it restores the rank. The private method fills a dialog view
 * model from the part choice, shows it, and copies the values back only on OK.
 */
using Melnotro.ActiveBOM.Catalog;
using Melnotro.BOM;
using Melnotro.BOM.Catalog;

namespace Melnotro.ActiveBOM.Server.Common
{
    using System.Linq;
    using Melnotro.ActiveBOM.Server.ViewModels;
    using Melnotro.ActiveBOM.Server.Dialogs;
    using Melnotro.ActiveBOM.Server.Dialogs.Core;

    internal static class ManualSolutionHelper
    {
        public static bool TryEditPartChoice(BomItem bomItem, IActiveBomPartChoice partChoice, IActiveBomSolution parentSolution)
        {
            // Null when no parent solution is given, which turns off all rank handling below.
            var manualSolutionRank = parentSolution?.Rank;
            if (parentSolution != null)
                parentSolution.Rank = 0;
            bool result = false;
            try
            {
                // The edit runs in a try so the rank is handled even if the dialog or the save
                // throws; on a throw or cancel, result stays false and the saved rank is put
                // back.
                result = TryEditPartChoice(bomItem.Bom.Manager, partChoice, bomItem.CatalogItem.PartChoices);
            }
            finally
            {
                if (result)
                {
                    bomItem.NotifySupplySolutionsChanged();

                    if (manualSolutionRank != null)
                    {
                        // The notification above can rebuild the solution list, so the edited part
                        // choice is searched for again rather than reusing parentSolution; a match
                        // counts either in a solution's part choices or as its first part choice
                        // with manufacturer data.
                        var manualSolution = bomItem.CatalogItem.Solutions.FirstOrDefault(s => s.PartChoices.Contains(partChoice) || s.FirstPartChoiceWithManufacturerData.Equals(partChoice));
                        if (manualSolution != null)
                        {
                            manualSolution.Rank = manualSolutionRank.Value;
                            // Raised a second time so listeners see the restored rank.
                            bomItem.NotifySupplySolutionsChanged();
                        }
                    }
                }
                else if (manualSolutionRank != null)
                {
                    parentSolution.Rank = manualSolutionRank.Value;
                }
            }
            return result;
        }

        private static bool TryEditPartChoice(IActiveBomManager bom, IActiveBomPartChoice partChoice, IActiveBomPartChoiceCollection partChoicesCollection)
        {
            var viewModel = new ManualSolutionDialogViewModel("Create Manual Solution");
            viewModel.AvailableCurrencies.Assign(bom.AvailableCurrencies);
            // The BOM options currency is used when the part choice's own currency is blank.
            viewModel.Currency = partChoice.Currency.OrIf(string.IsNullOrWhiteSpace, bom.Options.Currency);
            viewModel.ManufacturerName = partChoice.Manufacturer;
            viewModel.ManufacturerPartNo = partChoice.ManufacturerPartNo;
            viewModel.SupplierName = partChoice.Supplier;
            viewModel.SupplierPartNo = partChoice.SupplierPartNo;
            viewModel.Description = partChoice.Description;
            viewModel.AvailableQuantity = partChoice.AvailableQuantity;
            var priceBreaks = partChoice.PriceBreak.Select(pch => viewModel.CreatePriceBreak(pch.Quantity, pch.UnitPrice, pch.Location));
            viewModel.PriceBreaks.Assign(priceBreaks);

            // Any result other than true, including a closed window, leaves the part choice
            // untouched and reports failure.
            if (DialogService.ShowModalWindowFor(viewModel) != true)
                return false;
            partChoice.Manufacturer = viewModel.ManufacturerName.OrIf(string.IsNullOrWhiteSpace, "[Not specified]");
            partChoice.ManufacturerPartNo = viewModel.ManufacturerPartNo.OrIf(string.IsNullOrWhiteSpace, "[Not specified]");
            partChoice.Supplier = viewModel.SupplierName;
            partChoice.SupplierPartNo = viewModel.SupplierPartNo;
            partChoice.Description = viewModel.Description;
            partChoice.AvailableQuantity = viewModel.AvailableQuantity;
            // This is the lowest price across the breaks, or NaN when the list is empty; for
            // example, 10 at 0.8 and 100 at 0.5 give 0.5.
            partChoice.BestUnitPrice = viewModel.PriceBreaks.Any() ? viewModel.PriceBreaks.Min(pb => pb.Price) : double.NaN;
            partChoice.Currency = viewModel.Currency;
            partChoice.OriginalCurrency = viewModel.Currency;
            var newPriceBreaks = viewModel.PriceBreaks.Select(vm => BomCatalog.Factory.CreatePriceBreak(vm.Quantity, vm.Price, vm.Location));
            // The breaks are stored in ascending quantity order whatever the dialog's order, so
            // the example above is saved as 10, then 100.
            partChoice.PriceBreak.Assign(newPriceBreaks.OrderBy(pb => pb.Quantity));
            // Raised by hand so that anything bound to the item's part choices picks up the
            // in-place edits.
            partChoicesCollection.OnCollectionChanged();
            return true;
        }
    }
}
