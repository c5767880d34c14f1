/*
 * Presents one part choice stored in a component library document as a view model. The constructor
 * copies manufacturer, MPN, description and rank from the part-choice data, and the SystemRank
 * setter writes rank changes back to that data and flags the part choice, component and document
 * as modified. SetDynamicData shows newly loaded data and then calls OnDynamicDataChanged. This
 * class's DynamicDataChanged handler then fills the parameter view model, directly from the loaded
 * part when the part choice has a GUID and through an asynchronous prefetch when it does not.
 * Events from the parameters' extra data keep navigation, lifecycle status and the datasheet link
 * current.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Melnotro.Edp.PartSearch.Views.PartChoice.ViewModels;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;
using Melnotro.SupplyChain.Views.Helpers;
using Melnotro.SupplyChain.Views.ViewModels;
using Melnotro.SupplyChain.Views.ViewModels.PartExtraData;
using Rt_ComponentLibrary;
using ManufacturerPart = Melnotro.Edp.SupplyChain.Contracts.Dto.ManufacturerPart;

namespace Melnotro.Edp.PartSearch.Plugin.SupplyChain
{
    public class PartChoiceViewModel_FileBased : PartChoiceViewModelBase
    {
        public IPartChoiceData Data { get; private set; }
        public IComponentDefinition Component { get; private set; }
        public IComponentLibraryDocument Document { get; private set; }

        /// <summary>
        /// The rank has no cached field here: the getter reads Data and the setter writes Data.
        /// </summary>
        protected override int SystemRank
        {
            get => Data.GetRank();
            set
            {
                var old = Data.GetRank();
                // Setting the rank it already has, for example 3 over 3, returns here, so nothing
                // is flagged as modified and no notification is raised.
                if (old == value)
                    return;

                // The old rank is captured before this write, so PartChoiceRankChanged receives
                // both values, for example old 1 and new 2.
                Data.SetRank(value);
                Data.GetRequiredPartChoice().SetIsModified(true);
                Component.PartChoiceRankChanged(Data, old, value);
                Component.SetPartChoiceListChanged(true);
                // Mark document as modified so it is saved normally
                Component.SetStateIndex(2);
                Document.SetModified(true);
                // These notifications refresh bindings to Priority and CanClearRank along with
                // SystemRank.
                OnPropertyChanged("Priority");
                OnPropertyChanged("SystemRank");
                OnPropertyChanged("CanClearRank");
            }
        }

        public PartChoiceViewModel_FileBased(IComponentLibraryDocument document,
            IComponentDefinition component, IPartChoiceData data, 
            Lazy<Task<PartChoiceDynamicDataItem>> dynamicDataLoader)
        {
            Document = document;
            Component = component;
            Data = data;
            // A null manufacturer name or MPN becomes an empty string before both values are
            // passed to ExtraParametersViewModel; the description is kept as returned.
            ManufacturerName = data.GetManufacturerName() ?? string.Empty;
            MPN = data.GetMPN() ?? string.Empty;
            Description = data.GetDescription();
            // The value read from Data equals the stored rank, so the setter's early return runs
            // and construction does not mark the document as modified.
            SystemRank = data.GetRank();

            // The loader is optional, and the handlers below reach DynamicData only through
            // null-conditional chains.
            if (dynamicDataLoader != null)
            {
                DynamicData = new PartChoiceDynamicDataViewModel(dynamicDataLoader);
                DynamicData.PropertyChanged += DynamicDataOnPropertyChanged;
            }

            // Init Param
            Parameters = new ExtraParametersViewModel(ManufacturerName, MPN, false);

            Parameters.ExtraData.OverviewUrlChanged += (o, e) =>
            {
                RaisePropertyChanged(nameof(NavigateToPartOptions));
            };
            DynamicDataChanged += PartChoiceViewModel_FileBased_DynamicDataChanged;

            // The handler is an async lambda, so whatever raises the event does not wait for the
            // lifecycles to load.
            Parameters.ExtraData.ExtraDataRequested += async (o, e) =>
                await Parameters.ExtraData.InitializeLifecycles();

            // Each change copies the lifecycles into a new collection, and nothing happens while
            // LifecycleStatus is unset.
            Parameters.ExtraData.LifecyclesChanged += (o, e) =>
            {
                if (LifecycleStatus != null)
                    LifecycleStatus.Lifecycles =
                        new ObservableCollection<ProviderPartLifecycleInfo>(Parameters.ExtraData.Lifecycles);
            };

            Parameters.ExtraData.PartExtraDocumentReferencesAdded += ExtraData_PartExtraDocumentReferencesAdded;
        }
        public void SetDynamicData(PartChoiceDynamicDataItem data, List<ManufacturerPart> partsForMergedSuppliers)
        {
            DisplayDynamicData(data, partsForMergedSuppliers, false);
            OnDynamicDataChanged();
        }
        private void PartExtraData_PartExtraDataManager_DataUpdated(object sender, EventArgs e)
        {
            RaisePropertyChanged(nameof(NavigateToPartOptions));
        }
        private void PartChoiceViewModel_FileBased_DynamicDataChanged()
        {
            var partChoiceGuid = string.Empty;

            // Invoke runs the read on the UI thread and blocks until it ends, so partChoiceGuid
            // holds the GUID before the check below.
            Application.Current.Dispatcher.Invoke(() => partChoiceGuid = Data.GetGUID());

            // With a GUID, the parameters, extra parameters and extra-parameter ids come straight
            // from the loaded part. If ExtraParameters is null, the id list is null too.
            if (!string.IsNullOrEmpty(partChoiceGuid))
            {
                Parameters.AddParameters(DynamicData?.Data?.Part?.Parameters, DynamicData?.Data?.Part?.ExtraParameters,
                    DynamicData?.Data?.Part?.ExtraParameters?.Select(ep => ep.ParameterMetadata.Id).ToList());
                Parameters.ExtraData.SetLifecycles(DynamicData?.Data?.Part?.Lifecycles);
            }
            else
            {
                // Without a GUID, the prefetch starts without being awaited, so this handler
                // returns before the parameters are filled.
                _ = Task.Run(async () =>
                    await Parameters.InitParametersWithPrefetchExtraAsync(DynamicData?.Data?.Part?.Parameters)
                        .ConfigureAwait(false)
                );
            }
        }
        private async Task UpdateParameters()
        {
            await Parameters.InitParametersWithPrefetchExtraAsync(DynamicData?.Data?.Part?.Parameters)
                .ConfigureAwait(false);
        }
        private async void ExtraData_Lifecycles_Changed(object sender, EventArgs e)
        {
            await Parameters.ExtraData.InitializeLifecycles();
        }

        private void ExtraData_PartExtraDataManager_DataUpdated(object sender, EventArgs e)
        {
            if (LifecycleStatus != null)
                LifecycleStatus.Lifecycles =
                    new ObservableCollection<ProviderPartLifecycleInfo>(Parameters.ExtraData.Lifecycles);
        }

        private void ExtraData_PartExtraDocumentReferencesAdded(object sender, DocumentReferencesAddedEventArgs e)
        {
            // The first document reference supplies the datasheet URL, which is null when the list
            // is empty, and the tooltip depends on the provider name.
            DatasheetUrl = e.DocumentReferences.FirstOrDefault()?.Url;
            DatasheetToolTip = DatasheetTooltipHelper.GetTooltipBySource(e.ExternalDataProviderName);
        }
    }
}
