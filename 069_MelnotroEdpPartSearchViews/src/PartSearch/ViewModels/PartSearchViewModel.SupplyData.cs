/*
 * Fetches supplier data for manufacturer parts and loads two parts for side-by-side comparison in
 * the part search view model. Supplier links are collected in one batch: parts that already carry
 * links are reused, and only the others are requested from the supply chain part manager. Each
 * part's links are then turned into presentation data with a status summary, using the current
 * presentation options. Small helpers build labelled text fragments for the active keyword,
 * category and filters. The compare entry point searches the two parts one after the other, then
 * rebuilds the grid so it holds just those two.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.PartSearch;
using Melnotro.Edp.PartSearch.Engine.Interfaces;
using Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction;
using Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction.ComponentPlacement;
using Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction.SupplyDataInsertion;
using Melnotro.Edp.PartSearch.Views.Common;
using Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels.FoundPartsGrid;
using Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels.FoundPartsGrid.Columns;
using Melnotro.Edp.PartSearch.Views.SupplierLinks.ViewModels;
using System.Threading;
using System.Runtime.CompilerServices;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Batch;
using Melnotro.Edp.SupplyChain.Contracts.Dto.AttrbiuteFilters;
using Melnotro.Edp.SupplyChain.Contracts.Dto.Categories;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;
using Melnotro.SupplyChain.Views.Dto.SupplierParts;
using Melnotro.SupplyChain.Views.Services;
using Melnotro.Edp.PartSearch.Views.PartSearch.Options.ViewModels;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels
{
    public partial class PartSearchViewModel
    {
        #region Commands

        private static void ShowSearchSettingsDialog()
        {
            ServiceFactory.Instance.GetDxpHelper().ShowSearchOptions();
        }

        private static void ShowNetworkActivityDialog()
        {
            ServiceFactory.Instance.GetDxpHelper().ShowNetworkActivityOptions();
        }

        private string GetCategoryIdForSettings()
        {
            // Only the first selected category is used; with none selected the result is an empty
            // string rather than null.
            return GetSelectedCategories().Select(id => id.ToString()).FirstOrDefault() ?? string.Empty;
        }
        #endregion

        #region Supply Data Manager

        private static ISupplierPartManager SupplierManager => SupplyChainEntry.Instance.PartManager;

        private static ISupplyDataInserter SupplyDataInserter => ServiceFactory.Instance.GetSupplyDataInserter();

        /// <summary>
        /// Several parts can await one shared batch task, so a single request serves them all; the
        /// indexer throws for a part that was not in that batch's input list.
        /// </summary>
        private static async Task<IList<SupplierPart>> GetPartSupplierLinksFromBatchAsync(
            Task<IDictionary<ManufacturerPart, IList<SupplierPart>>> batchTask, ManufacturerPart part)
        {
            var links = await batchTask.ConfigureAwait(false);
            return links[part];
        }

        private static async Task<IDictionary<ManufacturerPart, IList<SupplierPart>>> BatchGetSupplierLinksAsync(IList<ManufacturerPart> parts)
        {
            var result = new Dictionary<ManufacturerPart, IList<SupplierPart>>();

            // Parts that already hold links are kept as they are and are not requested again.
            foreach (var item in parts.Where(item => item.SupplierLinks != null))
            {
                result[item] = item.SupplierLinks;
            }

            var otherItems = parts.Except(result.Keys).ToList();

            if (otherItems.Count > 0)
            {
                // The missing-manager error is raised only when some part still needs a lookup; if
                // every part already has links, no manager is needed.
                if (SupplierManager == null)
                {
                    throw new Exception("Supplier links are not available");
                }

                // Response keys are matched back by Id, so the result is keyed by the caller's own
                // part objects rather than the instances in the response.
                var idCache = otherItems.ToDictionarySkipDuplicates(item => item.Id, item => item);

                var request = BatchSupplierPartsRequest.FromManufacturerParts(otherItems.ToList());
                var batchLinks = await SupplierManager.GetSupplierPartsAsync(request, CancellationToken.None)
                    .ConfigureAwait(false);

                foreach (var kvPair in batchLinks.SupplierParts)
                {
                    var id = kvPair.Key.Id;
                    // An Id in the response that was not in the request would throw here.
                    result[idCache[id]] = kvPair.Value;
                }

                // Parts the service returned nothing for get an empty list, so every input part
                // has an entry; for example, three parts where one already has links and the
                // response covers one more leave the third with an empty list.
                foreach (ManufacturerPart item in otherItems)
                {
                    if (!result.ContainsKey(item))
                    {
                        result.Add(item, new List<SupplierPart>());
                    }
                }
            }

            return result;
        }

        private async Task<SupplierData> PresentPartAsync(
            ManufacturerPart part,
            Func<ManufacturerPart, Task<IList<SupplierPart>>> supplierLinksLoader)
        {
            // Options are read at call time, so a settings change applies to the next part
            // presented.
            PresentationOptions presentationOptions = Settings.SearchSettings.PresentationOptions;
            var supplierLinks = await supplierLinksLoader(part).ConfigureAwait(false);
            // The status produced alongside the presentation becomes the summary.
            return new SupplierData(
                PresentationManager.GetPresentationAndSummary(
                    supplierLinks,
                    presentationOptions, out var status),
                summary: status);
        }

        #endregion

        #region Basic Properties

        private static readonly IDxpHelper DxpHelper = ServiceFactory.Instance.GetDxpHelper();

        private static string[] MostPopularCategories { get; } = { "1268", "1093", "1156" };

        private static readonly ISupplierLinksPresentationManager PresentationManager =
            ServiceFactory.Instance.GetSupplierLinksPresentationManager();
        #endregion

        #region Actions and callbacks

        private string FiltersArgumentString()
        {
            // Only groups with a selection contribute, joined by "; ", for example Voltage: 5V;
            // Package: SOT-23.
            var filters = string.Join("; ",
                this.Filters.ParameterFilters.Groups.Where(x => x.HasSelected).Select(x => $"{x.Name}: {x.SelectedFilterValue.BreadcrumpText}").ToList());

            // Returns null when nothing is selected; otherwise the labelled text ends with ", " so
            // fragments can be concatenated.
            return !string.IsNullOrEmpty(filters) ? $"filters: \"{filters}\", " : null;
        }

        private string CategoryArgumentString()
        {
            string category = this.Filters.CategoriesPanel.CategoriesCollection.SelectedFilterValue.BreadcrumpText;

            return !string.IsNullOrEmpty(category) ? $"Category: \"{category}\", " : null;
        }

        private string KeywordsArgumentString()
        {
            return !string.IsNullOrEmpty(this.Filters.SearchKeywordText)
                ? $"search word: \"{this.Filters.SearchKeywordText}\", "
                : null;
        }

        #endregion

        #region Bind and compare

        internal static bool IsODBCProvider(ManufacturerPart part)
        {
            // A null ProviderInfo yields a null name, which never equals "ODBC", so such parts
            // return false.
            return string.Equals( 
                    part.ProviderInfo?.Name, 
                    "ODBC",
                    StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Both searches use keywords[0], and keywords[1] appears only in the search string, so the
        /// list needs at least two entries.
        /// </summary>
        public async Task TryLoadPartsForCompare(List<string> keywords, string oldMpn, string oldManufacturer,
            string newMpn, string newManufacturer)
        {
            FoundPartViewModel oldPart = null;
            FoundPartViewModel newPart = null;

            // Each loader stores its result in the outer local, which the grid update below reads.
            Func<Task<FoundPartViewModel>> loadOldPart = async () =>
                oldPart = await SearchPartForCompare(keywords[0], oldMpn, oldManufacturer).ConfigureAwait(false);

            Func<Task<FoundPartViewModel>> loadNewPart = async () =>
                newPart = await SearchPartForCompare(keywords[0], newMpn, newManufacturer).ConfigureAwait(false);

            // The old part is searched first and the new part only after it completes.
            await loadOldPart();

            await loadNewPart();

            // The grid is cleared and refilled with exactly the two compared parts, so
            // TotalResults ends up as the count of parts added.
            Action initialPackageUpdate = () =>
            {
                FoundParts.Clear();
                GridItemsSource.Clear();
                SelectedParts.Clear();
                AddFoundPart(oldPart);
                AddFoundPart(newPart);
                TotalResults = FoundParts.Count;

                // Paging is switched off before the special last row is updated, since no further
                // results exist for a comparison.
                MoreResultsAvailable = false;
                AddOrRemoveSpecialLastRow();
                OnSelectionChanged();
                SearchString = $"{keywords[0]} : {keywords[1]}";

                IsLoadingNextPage = false;

            };
            initialPackageUpdate();
        }
        #endregion
    }
}
