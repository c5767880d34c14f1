/*
 * Builds the part-choice view model for a vault part and keeps its rank in the wrapped PartChoice
 * record. Create fills the identity fields, attaches an optional dynamic data loader, and wires
 * extra-parameter events so parameters, lifecycles and datasheet links fill in as they arrive.
 * When DynamicDataChanged fires, parameters come from the loaded part data or from an asynchronous
 * prefetch. Lifecycles are fetched separately if the data has none. ToModel turns the choice back
 * into its identity fields.
 */
using Melnotro.Edp.PartSearch.Engine.Interfaces.PartChoice;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.PartSearch.Interfaces.Models;
using Melnotro.Edp.PartSearch.Interfaces.SupplyChain;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;
using Melnotro.SupplyChain.Views;
using Melnotro.SupplyChain.Views.ViewModels;
using Melnotro.SupplyChain.Views.ViewModels.PartExtraData;
using Melnotro.SupplyChain.Views.Helpers;

namespace Melnotro.Edp.PartSearch.Views.PartChoice.ViewModels
{
    public class PartChoiceViewModel_VaultBased : PartChoiceViewModelBase
    {
        public Engine.Interfaces.PartChoice.PartChoice Data { get; private set; }
        public ManagedDesignComponentDescriptor ManagedDesignComponentDescriptor { get; private set; }

        /// <summary>
        /// Stored in Data, so Data must be assigned before this property is read or written.
        /// </summary>
        protected override int SystemRank
        {
            get => this.Data.Rank;
            set
            {
                this.Data.Rank = value;
                // Priority and CanClearRank are derived from the rank, so their bindings are
                // refreshed too.
                OnPropertyChanged(nameof(Priority));
                OnPropertyChanged(nameof(SystemRank));
                OnPropertyChanged(nameof(this.CanClearRank));
            }
        }

        public static PartChoiceViewModel_VaultBased Create(Engine.Interfaces.PartChoice.PartChoice data, Lazy<Task<PartChoiceDynamicDataItem>> dynamicDataLoader, 
            ManagedDesignComponentDescriptor managedDesignComponentDescriptor)
        {
            // Object initializers assign in the listed order; Data must stay ahead of SystemRank,
            // whose setter writes to Data.
            var result = new PartChoiceViewModel_VaultBased
            {
                Data = data,
                ManufacturerName = data.Manufacturer,
                MPN = data.PartNumber,
                Description = data.Description,
                SystemRank = data.Rank,
                ManagedDesignComponentDescriptor = managedDesignComponentDescriptor
            };

            // Without a loader DynamicData stays null, StartLoadingDynamicData does nothing and
            // the dynamic data path never runs.
            if (dynamicDataLoader != null)
            {
                result.DynamicData = new PartChoiceDynamicDataViewModel(dynamicDataLoader);
                result.DynamicData.PropertyChanged += result.DynamicDataOnPropertyChanged;
            }

            result.Parameters = new ExtraParametersViewModel(data.Manufacturer, data.PartNumber);
            result.Parameters.ExtraData.OverviewUrlChanged += (o, e) =>
            {
                result.RaisePropertyChanged(nameof(result.NavigateToPartOptions));
            };

            // Async handler; only a part with a managed design descriptor fetches lifecycles,
            // using its vault, item and revision identifiers.
            result.Parameters.ExtraData.ExtraDataRequested += async (o,e) =>
            {
                if (result.ManagedDesignComponentDescriptor != null)
                {
                    await result.Parameters.ExtraData.InitializeLifecycles(result.ManagedDesignComponentDescriptor.VaultGuid,
                        result.ManagedDesignComponentDescriptor.ItemGuid, result.ManagedDesignComponentDescriptor.RevisionGuid).ConfigureAwait(false);
                }
            };

            result.Parameters.ExtraData.LifecyclesChanged += (o, e) =>
            {
                result.LifecycleStatus.Lifecycles = new ObservableCollection<ProviderPartLifecycleInfo>(result.Parameters.ExtraData.Lifecycles);
                // An empty lifecycle list leaves the previous status in place.
                if (result.Parameters.ExtraData.Lifecycles.Count > 0)
                {
                    result.LifecycleStatusId = result.Parameters.ExtraData.Lifecycles.GetLifecyclesRiskLevel().GetManufacturerLifecycleStatus();
                    result.RaisePropertyChanged(nameof(result.LifecycleStatusId));
                }
            };

            result.Parameters.ExtraData.PartExtraDocumentReferencesAdded += (o, e) =>
            {
                // The first document reference becomes the datasheet, or null if the list is
                // empty.
                result.DatasheetUrl = e.DocumentReferences.FirstOrDefault()?.Url;
                result.DatasheetToolTip = DatasheetTooltipHelper.GetTooltipBySource(e.ExternalDataProviderName);
            };

            result.DynamicDataChanged += async () =>
            {
                if (result.DynamicData?.Data?.Part?.ExtraParameters != null)
                {
                    // Every supported extra-data type except prices is passed on as allowed ids.
                    var allowedTypes =
                        SupplyChainEntry.Instance.PartExtraDataManager?.GetSupportedExtraDataItemTypes()
                            ?.Where(type => type != PartExtraDataItemType.Prices);
                    
                    var allowedIds = SupplyChainEntry.Instance.PartExtraDataManager?.GetExtraDataIds(allowedTypes);

                    result.Parameters.AddParameters(result.DynamicData?.Data?.Part?.Parameters, 
                        result.DynamicData?.Data?.Part?.ExtraParameters, allowedIds);
                    result.Parameters.ExtraData.SetLifecycles(result.DynamicData?.Data?.Part?.Lifecycles);

                }
                else
                {
                    // Without extra parameters in the loaded data, parameters are initialised with
                    // an asynchronous prefetch.
                    await result.Parameters.InitParametersWithPrefetchExtraAsync(result.DynamicData?.Data?.Part?.Parameters)
                        .ConfigureAwait(false);
                }

                // Lifecycles are requested separately whenever the loaded part carries none,
                // whichever branch ran above.
                if (result.DynamicData?.Data?.Part?.Lifecycles == null)
                {
                    await result.Parameters.ExtraData.InitializeLifecycles().ConfigureAwait(false);
                }
            };

            return result;
        }

        /// <summary>
        /// Only identity fields are copied; rank and dynamic data are not carried into the model.
        /// </summary>
        public Interfaces.Models.PartChoiceModel ToModel() =>
            new Interfaces.Models.PartChoiceModel
            {
                Manufacturer = Data.Manufacturer,
                PartNumber = Data.PartNumber,
                PartSourceGuid = Data.PartSourceGuid
            };
    }
}
