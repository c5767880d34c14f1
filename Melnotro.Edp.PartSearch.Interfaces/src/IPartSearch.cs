using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;

namespace Melnotro.Edp.PartSearch.Interfaces
{
    /// <summary>The part search as other panels use it: its panel, and how much a text would find.</summary>
    public interface IPartSearch
    {
        /// <summary>Shows the part search panel, searching the text.</summary>
        void ShowSearchPanel(string searchString = "");

        /// <summary>How many parts with models the text finds among the providers the filter keeps.</summary>
        Task<FoundPartsIntro> GetPredictedPartSearchResultCountAsync(string searchString, Func<IPartProvider, bool> partSearchFilter = null);

        /// <summary>
        /// Creates or edits the part choice list of a component revision; true when the list
        /// was changed.
        /// </summary>
        /// <summary>
        /// Shows the manufacturer links dialog over the links; the links as the dialog leaves them
        /// (the given ones when it was not accepted).
        /// </summary>
        Models.EditManufacturerLinksDialogModel ShowEditManufacturerLinksDialog(IReadOnlyCollection<Models.PartChoiceModel> manufacturerLinks, IDictionary<string, string> componentParameters = null);

        SupplyChain.ISupplyChainWpfView CreateSupplyChainWpfView(SupplyChain.ISupplyChainWpfViewModel viewModel);
        SupplyChain.ISupplyChainWpfViewModel CreateSupplyChainWpfViewModel(SupplyChain.SupplyChainWpfViewModelType type);
        /// <summary>Shows the part search dialog with the options; the part chosen.</summary>
        Models.PartSearchDialogModel ShowSelectPartWithOptionsDialog(SelectPartOptions options);

        /// <summary>The parts a search with the options finds, each as a chosen part.</summary>
        Task<List<Models.PartSearchDialogModel>> GetPartsWithOptionsAsync(SelectPartOptions options);

        Task<bool> CreateOrEditPclAsync(string vaultGuid, string itemGuid, string revisionGuid, IDictionary<string, string> componentParameters = null);
    }
}
