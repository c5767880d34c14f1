/*
 * Keeps a part's parameter list as one observable collection that mixes local name/value
 * parameters with external extra parameters. The constructor creates a PartExtraDataViewModel for
 * the manufacturer and MPN. It subscribes to that view model's added, reset and initialized
 * events, and external parameters arrive through those events. The Init methods first initialize
 * the global PartExtraDataManager and query its prefetched values for this one part. AddParameters
 * then runs on the UI dispatcher: it replaces local parameters that have the same name and hands
 * the extra results to ExtraData. Visibility depends on the manager's capability flag and on its
 * providers.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;
using Melnotro.SupplyChain.Views.ViewModels.PartExtraData;

namespace Melnotro.SupplyChain.Views.ViewModels
{
    public class ExtraParametersViewModel : NotifyPropertyChangedBase
    {
        /// <summary>
        /// Matched as case-insensitive prefixes, and "Footprint" is a prefix of the other three
        /// entries, so any name starting with "footprint" is dropped, for example "FootprintName"
        /// or "Footprint3D".
        /// </summary>
        private static readonly HashSet<string> excludedParametersPrefixes =
            new HashSet<string>(new List<string>
            {
                "Footprint",
                "FootprintName",
                "FootprintDescription",
                "FootprintRevisionID",
            });

        /// <summary>
        /// Passed both to ExtraData and to the id lookup, so both work on the same restricted set
        /// of parameter ids.
        /// </summary>
        private bool onlyCanApplyAsComponentParameter;
        private bool isParametersShown;

        public ObservableCollection<ParameterBaseViewModel> Parameters { get; set; }

        public PartExtraDataViewModel ExtraData { get; private set; }

        public bool IsParametersVisible
        {
            get 
            {
                // Read from the singleton on each call; a null manager or null providers gives
                // false, and so does an empty provider list.
                return SupplyChainEntry.Instance.PartExtraDataManager?.HasPartExtraParametersCapability == true &&
                    SupplyChainEntry.Instance.PartExtraDataManager?.Providers?.Any() == true;
            }
        }

        public bool IsParametersShown
        {
            // The stored flag alone is not enough: the section shows only when the flag is set and
            // there is something to show.
            get { return isParametersShown && (Parameters.Count > 0 || IsParametersVisible); }
            set { Set(ref isParametersShown, value); }
        }

        public ExtraParametersViewModel(string manufacturerName, string mpn, bool onlyCanApplyAsComponentParameter = false)
        {
            this.onlyCanApplyAsComponentParameter = onlyCanApplyAsComponentParameter;
            Parameters = new ObservableCollection<ParameterBaseViewModel>();
            ExtraData = new PartExtraDataViewModel(manufacturerName, mpn, onlyCanApplyAsComponentParameter);
            ExtraData.PartExtraParameterAdded += OnPartExtraParametersAdded;
            ExtraData.PartExtraParametersReset += OnPartExtraParametersReset;
            ExtraData.Initialized += OnExtraDataInitialized;
            // Raises the three notifications once at construction instead of waiting for the
            // Initialized event.
            OnExtraDataInitialized(this, EventArgs.Empty);
        }

        public async Task InitParametersValuesWithPrefetchExtraAsync(IEnumerable<KeyValuePair<string, string>> parametersDictionary)
        {
            // A null dictionary yields a null list, which AddParameters skips, so only the extra
            // parameters get processed.
            List<Parameter> parameters = parametersDictionary?
                .Select(parameter => new Parameter(parameter.Key, parameter.Value))
                .ToList();

            await InitParametersWithPrefetchExtraAsync(parameters).ConfigureAwait(false);
        }

        public async Task InitParametersWithPrefetchExtraAsync(IList<Parameter> parameters)
        {
            IEnumerable<PartExtraParameterValueResult> extraParameters = await GetPrefetchedExtraParametersAsync().ConfigureAwait(false);
            // Computed after the prefetch, so it sees the manager in its initialized state; these
            // are the ids passed on to ExtraData.
            List<string> extraParameterIds = GetExtraParametersIdsForPrefetch();

            AddParameters(parameters, extraParameters, extraParameterIds);
        }

        private List<string> GetExtraParametersIdsForPrefetch()
        {
            // RelatedPart items are left out of the prefetch; with no manager, the method returns
            // an empty list instead of null.
            IEnumerable<PartExtraDataItemType> adaptorSupportedExtraDataItemTypes = SupplyChainEntry.Instance.
                PartExtraDataManager?.GetSupportedExtraDataItemTypes()?.
                Where(type => type != PartExtraDataItemType.RelatedPart);
            return SupplyChainEntry.Instance.PartExtraDataManager?.GetExtraDataIds(
                extraDataTypes: adaptorSupportedExtraDataItemTypes, onlyCanApplyAsComponentParameter: onlyCanApplyAsComponentParameter) ?? new List<string>();
        }

        private async Task<IEnumerable<PartExtraParameterValueResult>> GetPrefetchedExtraParametersAsync()
        {
            if(SupplyChainEntry.Instance.PartExtraDataManager != null)
            {
                // Initialization comes before the id lookup and capability checks, which depend on
                // it.
                await SupplyChainEntry.Instance.PartExtraDataManager.InitializeAsync(false).ConfigureAwait(false);
            }
            List<string> extraParameterIds = GetExtraParametersIdsForPrefetch();
            // Returns an empty result when the capability is missing, no ids apply, or the client
            // is null, so no query is sent.
            if (SupplyChainEntry.Instance.PartExtraDataManager?.HasPartExtraParametersCapability != true ||
                    extraParameterIds == null || !extraParameterIds.Any() ||
                    SupplyChainEntry.Instance.PartExtraDataManager?.IsPartExtraDataClientNotNull != true)
            {
                return await Task.FromResult(Enumerable.Empty<PartExtraParameterValueResult>()).ConfigureAwait(false);
            }

            // Queries the single part held by ExtraData, with GetOnlyIfWasAlreadyRequested set on
            // the options.
            var request = new QueryPartExtraParametersRequest
            {
                ParameterIds = extraParameterIds,
                Parts = new List<ManufacturerPartKey> { ExtraData.ManufacturerPartKey },
                Options = new QueryPartExtraParametersOptions { GetOnlyIfWasAlreadyRequested = true },
            };

            return (await SupplyChainEntry.Instance.PartExtraDataManager.
                QueryExtraParametersAsync(request, CancellationToken.None).
                ConfigureAwait(false)).Results;
        }

        public void AddParameters(IList<Parameter> parameters, 
            IEnumerable<PartExtraParameterValueResult> extraParameters, List<string> parametersIds)
        {
            // The work is queued with InvokeAsync and not awaited, so this method and the awaiting
            // Init call return before the collection changes. The dispatcher is needed because the
            // Init methods may resume off the UI thread after ConfigureAwait(false).
            Application.Current.Dispatcher.InvokeAsync(() =>
            {
                if (parameters?.Any() == true)
                {
                    // Only non-external entries are replaced, matched by case-insensitive name;
                    // ToList snapshots the matches because removing items while enumerating the
                    // collection would throw.
                    foreach (var parameter in Parameters
                        .Where(parameter => !parameter.IsExternal && parameters.Any(param => string.Equals(param.Name, parameter.Name, StringComparison.OrdinalIgnoreCase)))
                        .ToList())
                    {
                        Parameters.Remove(parameter);
                    }
                    // The batch is sorted on its own and appended at the end: incoming "b" and "A"
                    // are added as "A" then "b", after any entries that were kept.
                    foreach (var param in parameters
                        .Where(param => !excludedParametersPrefixes.Any(name => param.Name.StartsWith(name, StringComparison.OrdinalIgnoreCase)))
                        .Select(param => new ParameterBaseViewModel(param.Name, param.Value))
                        .OrderBy(param => param.Name, StringComparer.OrdinalIgnoreCase))
                    {
                        Parameters.Add(param);
                    }
                }
                if (extraParameters?.Any() == true)
                {
                    ExtraData.ProcessExtraParameterResults(extraParameters, parametersIds);
                }
            });
        }

        public void OnPartExtraParametersAdded(object sender, ParametersAddedEventArgs e)
        {
            // External entries are matched by ExternalParameterId and replaced, while local
            // entries stay; every incoming parameter is then appended.
            foreach (var existingParameter in Parameters
                .Where(parameter => parameter.IsExternal && e.Parameters.Any(param => param.ExternalParameterId == parameter.ExternalParameterId))
                .ToList())
            {
                Parameters.Remove(existingParameter);
            }
            foreach (var newParameter in e.Parameters)
            {
                Parameters.Add(newParameter);
            }
        }

        public void OnPartExtraParametersReset(object sender, EventArgs e)
        {
            // Removes external entries only; local name/value parameters survive a reset.
            foreach (var existingParameter in Parameters
                .Where(parameter => parameter.IsExternal)
                .ToList())
            {
                Parameters.Remove(existingParameter);
            }
        }

        private void OnExtraDataInitialized(object sender, EventArgs e)
        {
            // Parameters is never replaced, so raising its name only makes bindings read the same
            // collection again.
            RaisePropertyChanged(nameof(Parameters));
            RaisePropertyChanged(nameof(IsParametersVisible));
            RaisePropertyChanged(nameof(IsParametersShown));
        }
    }
}
