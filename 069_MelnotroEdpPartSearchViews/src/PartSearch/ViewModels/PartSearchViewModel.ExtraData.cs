/*
 * Loads extra data for found parts in one of two modes: a full pass that queries every supported
 * extra-data type except alternatives and then loads parts data to set lifecycles and merge
 * offers, or a pass that queries alternatives only. Query results are matched back to found-part
 * view models by MPN and manufacturer name. Provider busy flags and the merge-offer loading status
 * are set before the asynchronous calls and cleared after them.
 */
namespace Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Melnotro.Controls.Wpf;
    using Melnotro.Edp.PartSearch.Views.Common;
    using Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels.FoundPartsGrid;
    using Melnotro.Edp.Search.Common.View.ViewModels;
    using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;
    using DevExpress.Mvvm;

    public partial class PartSearchViewModel : NotifyPropertyChangedBase, IBusyIndicator,
            ISupportServices, ISearchPanelViewModel
    {
        private async Task getExtraDataForFoundPartsAsync(IEnumerable<FoundPartViewModel> foundParts, bool getOnlyAlternatives)
        {
            // Comparing with true makes a null manager return early, the same as a false flag.
            if (PartExtraDataManager?.IsPartExtraDataClientNotNull != true)
            {
                return;
            }

            var partKeys = GetPartKeysDistinct(foundParts);
            // This is a deferred query over the whole FoundParts collection, not over the
            // foundParts argument, so each ToList or foreach below re-reads it; entries with an
            // empty Id are skipped.
            IEnumerable<FoundPartViewModel> resultItems = this.FoundParts.Where(p => p.Data.Id != string.Empty);

            if (!getOnlyAlternatives)
            {
                // Only the full pass sets the merge-offer loading state, and it clears it again at
                // the end of the method.
                SetLoadingMergeOffersStatus(foundParts, new(), isLoading: true);
            }

            if (this.PartExtraDataManager.HasPartExtraParametersCapability
                && this.PartExtraDataManager.Providers is { } providers
                && providers.Any())
            {
                // For example, if the supported types are X and Alternatives, the full pass asks
                // for X only, while the alternatives pass asks for Alternatives whether or not it
                // is listed as supported.
                var types = !getOnlyAlternatives
                            ? this.PartExtraDataManager?.GetSupportedExtraDataItemTypes()
                              ?.Where(type => type != PartExtraDataItemType.Alternatives)
                            : new[] { PartExtraDataItemType.Alternatives };

                var ids = this.PartExtraDataManager?.GetExtraDataIds(types);

                // With no parameter ids or no parts, no query is made and the busy flags are left
                // untouched.
                if (ids is { Count: > 0 }
                    && foundParts.Any())
                {
                    QueryPartExtraParametersRequest request = new()
                    {
                        ParameterIds = ids,
                        Parts = partKeys,
                        Options = new()
                        {
                            GetOnlyIfWasAlreadyRequested = true,
                        },
                    };

                    // Busy flags go on every provider of every listed found part, not only on the
                    // parts passed in.
                    resultItems.ToList().ForEach(part =>
                        part.ExtraDataHandler.PartExtraDataProviders.ForEach(
                            provider => provider.SetIsBusy(true)));

                    var extraParameters = this.PartExtraDataManager is not null ?
                        await this.PartExtraDataManager.QueryExtraParametersAsync(request, CancellationToken.None)
                            .ConfigureAwait(false) : null;

                    // The alternatives pass matches results only against the parts passed in; the
                    // full pass matches them against all found parts.
                    var foundPartViewModels = getOnlyAlternatives ? foundParts : this.FoundParts;
                    var results = extraParameters?.Results;
                    if (results is not null)
                    {
                        // Grouping by part gives each view model all of its results in one list;
                        // if two view models share MPN and manufacturer, FirstOrDefault updates
                        // only the first.
                        foreach (var partGroup in results.GroupBy(result => result.Part))
                        {
                            var viewModel = foundPartViewModels.FirstOrDefault(
                                part => part.Data.PartNumber == partGroup.Key.Mpn && part.Data.Manufacturer == partGroup.Key.ManufacturerName);
                            if (viewModel is not null)
                            {
                                // The list replaces any earlier extra parameters on that part.
                                viewModel.Data.ExtraParameters = partGroup.ToList();
                                viewModel.ExtraDataHandler?.ProcessExtraParameterResults(viewModel.Data.ExtraParameters, ids);

                                // In "getOnlyAlternatives" mode we only request alternatives, so we can mark it as being fetched.
                                if (getOnlyAlternatives)
                                {
                                    viewModel.AlternativesFetched = true;
                                }
                            }
                        }
                    }

                    resultItems.ToList().ForEach(part =>
                        part.ExtraDataHandler.PartExtraDataProviders.ForEach(
                            provider => provider.SetIsBusy(false)));
                }
            }

            if (!getOnlyAlternatives)
            {
                var partsData = this.PartExtraDataManager is not null ?
                    await this.PartExtraDataManager.GetPartsData(partKeys, true, CancellationToken.None)
                        .ConfigureAwait(false) : null;

                // Starting with an empty list lets the loading status still be cleared when no
                // parts data comes back.
                List<ManufacturerPartKey> failedMerges = new();

                if (partsData is not null)
                {
                    foreach (var part in resultItems)
                    {
                        // A part whose key is missing from the parts data keeps its current
                        // lifecycles.
                        if (partsData.TryGetValue(this.GetKey(part), out var partData))
                        {
                            part.ExtraDataHandler?.SetLifecycles(partData.Lifecycles);
                        }
                    }

                    failedMerges = this.MergeOffers(resultItems, partsData);
                }

                // The failed merge keys are handed over together with the reset, so those parts
                // can be told apart from the ones that merged.
                SetLoadingMergeOffersStatus(foundParts, failedMerges, isLoading: false);
            }
            return;
        }
    }
}
