using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Controls.Wpf;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;

namespace Melnotro.SupplyChain.Views.ViewModels.PartExtraData
{
    /// <summary>
    /// The extra data providers give one part (its manufacturer and part number): the extra
    /// parameters of a query's results become external parameters, announced to whoever shows the
    /// part's parameters.
    /// </summary>
    public class PartExtraDataViewModel : NotifyPropertyChangedBase
    {
        private readonly bool onlyCanApplyAsComponentParameter;

        public PartExtraDataViewModel(string manufacturerName, string mpn, bool onlyCanApplyAsComponentParameter)
        {
            this.onlyCanApplyAsComponentParameter = onlyCanApplyAsComponentParameter;
            ManufacturerPartKey = new ManufacturerPartKey(manufacturerName, mpn);
        }

        public ManufacturerPartKey ManufacturerPartKey { get; }

        public event EventHandler<ParametersAddedEventArgs> PartExtraParameterAdded;

        public event EventHandler PartExtraParametersReset;

        public event EventHandler Initialized;

        /// <summary>Raised when the part's overview page (a provider's URL of the part) changes.</summary>
        public event EventHandler OverviewUrlChanged;

        private string overviewUrl;

        public string OverviewUrl
        {
            get => overviewUrl;
            set
            {
                if (Set(ref overviewUrl, value))
                {
                    OverviewUrlChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>Raised when the part's extra data is asked for (the view shows it).</summary>
        public event EventHandler ExtraDataRequested;

        public event EventHandler LifecyclesChanged;

        /// <summary>Raised when a provider gives the part's documents (its datasheets).</summary>
        public event EventHandler<DocumentReferencesAddedEventArgs> PartExtraDocumentReferencesAdded;

        /// <summary>The part's lifecycles as the providers describe them.</summary>
        public IReadOnlyList<ProviderPartLifecycleInfo> Lifecycles { get; private set; } = new List<ProviderPartLifecycleInfo>();

        /// <summary>Raised when a provider's alternatives answer turns into a failure or back.</summary>
        public event EventHandler ErrorStatusChanged;

        /// <summary>The extra data manager's providers, one view model each (made by Initialize).</summary>
        public List<PartExtraDataProviderViewModel> PartExtraDataProviders { get; private set; } = new List<PartExtraDataProviderViewModel>();

        public bool HasAnyAlternativesError => PartExtraDataProviders.Any(provider => provider.HasAlternativesError);

        /// <summary>Takes the extra data manager's providers and announces the part as initialized.</summary>
        public void Initialize()
        {
            PartExtraDataProviders = (SupplyChainEntry.Instance.PartExtraDataManager?.Providers ?? new List<PartExtraDataProvider>())
                .Select(provider => new PartExtraDataProviderViewModel(provider))
                .ToList();
            Initialized?.Invoke(this, EventArgs.Empty);
        }

        public void RequestExtraData() => ExtraDataRequested?.Invoke(this, EventArgs.Empty);

        /// <summary>Takes the part's lifecycles, described by the extra data manager's providers.</summary>
        public void SetLifecycles(IEnumerable<PartLifecycle> lifecycles)
        {
            var manager = SupplyChainEntry.Instance.PartExtraDataManager;
            Lifecycles = (lifecycles ?? Enumerable.Empty<PartLifecycle>())
                .Select(lifecycle => manager?.GetLifecycleInfo(lifecycle))
                .Where(info => info != null)
                .ToList();
            LifecyclesChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Takes the part's lifecycles as their providers already describe them.</summary>
        public void SetLifecycles(IEnumerable<ProviderPartLifecycleInfo> lifecycles)
        {
            Lifecycles = (lifecycles ?? Enumerable.Empty<ProviderPartLifecycleInfo>()).ToList();
            LifecyclesChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Reads the part's lifecycles from the part catalog (the component's revision names the
        /// component they are asked for).
        /// </summary>
        public async Task InitializeLifecycles(string vaultGuid = null, string itemGuid = null, string revisionGuid = null)
        {
            var manager = SupplyChainEntry.Instance.PartExtraDataManager;
            if (manager == null)
            {
                return;
            }

            var data = await manager.GetPartsData(new List<ManufacturerPartKey> { ManufacturerPartKey }, false, CancellationToken.None).ConfigureAwait(true);
            if (data != null && data.TryGetValue(ManufacturerPartKey, out var partData))
            {
                SetLifecycles(partData.Lifecycles);
            }
        }

        /// <summary>
        /// Takes the results for this part whose parameter is among the requested ids, in the order
        /// of the ids, and announces them as external parameters; nothing is announced when none
        /// is left.
        /// </summary>
        public void ProcessExtraParameterResults(IEnumerable<PartExtraParameterValueResult> results, List<string> parameterIds)
        {
            var parameters = (results ?? Enumerable.Empty<PartExtraParameterValueResult>())
                .Where(result => result?.ParameterMetadata != null && (result.Part == null || Equals(result.Part, ManufacturerPartKey)))
                .Where(result => parameterIds == null || parameterIds.Contains(result.ParameterMetadata.Id))
                .OrderBy(result => parameterIds?.IndexOf(result.ParameterMetadata.Id) ?? 0)
                .Select(result => new ParameterBaseViewModel(result.ParameterMetadata.Name, result.Value?.StringValue)
                {
                    IsExternal = true,
                    ExternalParameterId = result.ParameterMetadata.Id,
                    DocumentReferences = result.Value?.DocumentReferences,
                })
                .ToList();

            if (parameters.Count > 0)
            {
                PartExtraParameterAdded?.Invoke(this, new ParametersAddedEventArgs(parameters));
            }

            var hadAlternativesError = HasAnyAlternativesError;
            foreach (var result in (results ?? Enumerable.Empty<PartExtraParameterValueResult>()).Where(result => result?.ParameterMetadata != null))
            {
                var provider = PartExtraDataProviders.FirstOrDefault(p => p.Provider?.Id == result.ParameterMetadata.ProviderId);
                if (provider != null && provider.IsAlternativesItem(result.ParameterMetadata.Id))
                {
                    provider.HasAlternativesError = result.ValueStatus == PartExtraParameterValueStatus.QuotaLimitReached
                        || result.ValueStatus == PartExtraParameterValueStatus.ExternalProviderFailed
                        || result.ValueStatus == PartExtraParameterValueStatus.AccessDenied;
                }
            }

            if (hadAlternativesError != HasAnyAlternativesError)
            {
                ErrorStatusChanged?.Invoke(this, EventArgs.Empty);
            }

            foreach (var result in (results ?? Enumerable.Empty<PartExtraParameterValueResult>())
                .Where(result => result?.Value?.DocumentReferences?.Count > 0 && (result.Part == null || Equals(result.Part, ManufacturerPartKey))))
            {
                PartExtraDocumentReferencesAdded?.Invoke(this,
                    new DocumentReferencesAddedEventArgs(result.ParameterMetadata?.ProviderId, result.Value.DocumentReferences));
            }
        }
    }
}
