/*
 * Builds the part-choice list shown in a properties panel for one design component, read-only,
 * with rank editing off. LoadDataAsync clears the list, then GetPartChoices picks a source by
 * descriptor kind. Managed components go through the vault's part-choice manager or, when merged
 * custom offers are on, the supply-chain result itself. Unmanaged components go through the
 * unmanaged manager. For managed items, one supply-chain request is started per load and shared by
 * every item. Each item reads its own dynamic data from that request lazily, after the list is
 * assigned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.PartSearch.Engine.Interfaces;
using Melnotro.Edp.PartSearch.Engine.Interfaces.PartChoice;
using Melnotro.Edp.PartSearch.Interfaces.SupplyChain;
using Melnotro.Edp.PartSearch.Views.Common;
using Melnotro.Edp.PartSearch.Views.PartChoice.ViewModels;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;
using Melnotro.SupplyChain.Views.Dto.SupplierParts;
using Melnotro.SupplyChain.Views.Services;

namespace Melnotro.Edp.PartSearch.Views.PartChoice.IPP.ViewModels
{
    using PartChoice = global::Melnotro.Edp.PartSearch.Engine.Interfaces.PartChoice.PartChoice;

    public class PartChoiceListViewModel_IPP : PartChoiceListViewModelBase
    {
        private readonly IComponentSupplyChainManager componentSupplyChainManager =
            SupplyChainEntry.Instance.ComponentSupplyChainManager;

        private IReadOnlyCollection<PartChoiceViewModelBase> items;
        /// <summary>
        /// Hides the base member with 'new', so code that reaches this object through the base type
        /// sees the base property, not this one.
        /// </summary>
        public new DesignComponentDescriptorBase ComponentDescriptor { get; set; }

        public new IReadOnlyCollection<PartChoiceViewModelBase> Items
        {
            get => items;
            private set => Set(ref items, value);
        }

        public PartChoiceListViewModel_IPP()
        {
            IsSelectable = false;
            IsEditable = false;
            UtmContent = "melnotro_designer_propertiespanel";
        }

        public void Reset()
        {
            Items = null;
        }

        public void AssignItems(IEnumerable<PartChoiceViewModelBase> newItems)
        {
            // Copying into a list runs the lazy Select from GetPartChoices once, so each item view
            // model is created exactly once. Later loops see the same instances.
            Items = new List<PartChoiceViewModelBase>(newItems);
            foreach (var item in Items)
            {
                item.CanEditRank = false;
            }
        }

        public override async Task<bool> LoadDataAsync(CancellationToken cancellationToken,
            bool withDynamicLoading = false)
        {
            try
            {
                // Cancellation is only checked before and after the fetch. GetPartChoices itself
                // runs to completion once started.
                cancellationToken.ThrowIfCancellationRequested();
                IsLoading = true;
                Reset();
                var partsListViewModel = await GetPartChoices().ConfigureAwait(false);

                // Null means the part-choice service was unavailable; Items stays null from Reset
                // and the finally block still clears IsLoading.
                if (partsListViewModel == null) return false;

                cancellationToken.ThrowIfCancellationRequested();
                AssignItems(partsListViewModel);

                Dictionary<ManufacturerPartKey, List<ManufacturerPart>> customPartsForMerge = null;
                // Custom parts for merged suppliers are fetched and pushed to items only when the
                // managed component's vault GUID equals this fixed value, compared
                // case-insensitively; otherwise items get nothing here.
                if (ComponentDescriptor is ManagedDesignComponentDescriptor componentDescriptorManaged
                    && string.Equals(componentDescriptorManaged.VaultGuid, "B7D15EC3-160A-466F-A46C-7801FE6295A7", StringComparison.OrdinalIgnoreCase))
                {
                    customPartsForMerge = await GetCustomManufacturerPartsForMergeSuppliersForPartCatalogComponents(partsListViewModel)
                        .ConfigureAwait(false);
                    SetCustomPartsForMergeSuppliers(customPartsForMerge);
                }

                if (withDynamicLoading)
                {
                    // Only runs after AssignItems, so Items is populated when each item starts its
                    // own loading.
                    StartLoadingDynamicData();
                }
                return true;
            }
            finally
            {
                IsLoading = false;
            }
        }

        private async Task<IEnumerable<PartChoiceViewModelBase>> GetPartChoices()
        {
            // Stays null for unmanaged components, whose items compute dynamic data themselves.
            Task<PartsWithPartChoiceInfoResult> dynamicDataTask = null;

            if (ComponentDescriptor is ManagedDesignComponentDescriptor managed)
            {
                var pcm = ServiceFactory.Instance.GetPartChoiceManager(VaultId.FromGuid(managed.VaultGuid));
                if (!pcm.IsServiceAvailable())
                    return null;  // no point to continue

                // Started but not awaited here, so the supply-chain request runs alongside the
                // part-choice call below, and IsDynamicDataLoading is already set.
                dynamicDataTask = GetDynamicDataFromComponent(managed);

                if (Utils.IsMergeCustomOffersFeatureSupported() && Utils.IsMergeCustomOffersEnabled())
                {
                    // The choices themselves come from the supply-chain result in this branch.
                    // Awaiting it here means every item's later lookup reuses the already-finished
                    // task. A null result yields an empty list.
                    var dynamicData = await dynamicDataTask.ConfigureAwait(false);
                    var items = dynamicData?.ManufacturerPartsPartChoiceInfo
                                    .Select(info => Utils.ConvertToPartChoice(info))
                                    .ToList()
                                 ?? new List<PartChoice>();
                    return items.Select(pc => CreateManagedPartChoice(pc, dynamicDataTask));
                }
                else
                {
                    // In this branch the request runs on while choices come from the vault, and
                    // each item awaits the shared task only when its lazy loader fires.
                    var choices = await pcm
                        .GetPartChoicesAsync(new()
                        {
                            ItemGuid = managed.ItemGuid,
                            RevisionGuid = managed.RevisionGuid
                        }).ConfigureAwait(false);

                    var items = choices.PartChoices.ToList();
                
                    return items
                        .Select(pc => CreateManagedPartChoice(pc, dynamicDataTask));
                }
            }

            if (ComponentDescriptor is UnmanagedDesignComponentDescriptor unmanaged)
            {
                var umpcm = ServiceFactory.Instance.GetUnmanagedPartChoiceManager();
                if (!umpcm.IsServiceAvailable())
                    return null;  // no point to continue

                var choices = await umpcm.GetPartChoicesForUnmanagedComponentAsync(unmanaged, CancellationToken.None)
                    .ConfigureAwait(false);
                return choices.PartChoices
                    .Select(CreateUnmanagedPartChoice);
            }

            // A descriptor of neither kind, or null, yields an empty, non-null list, so
            // LoadDataAsync still assigns Items and returns true.
            return Enumerable.Empty<PartChoiceViewModelBase>();
        }

        public void StartLoadingDynamicData()
        {
            // Iterates a snapshot so the loop is not disturbed if Items is replaced while items
            // start loading.
            foreach (var item in Items.ToList())
            {
                item.StartLoadingDynamicData();
            }
        }

        private void SetCustomPartsForMergeSuppliers(Dictionary<ManufacturerPartKey, List<ManufacturerPart>> customManufacturerPartsForMerge)
        {
            foreach (var item in Items.ToList())
            {
                var key = item.GetPartKey();
                // Yields null when the dictionary is null or has no entry for the item's key, and
                // that null is still passed on to the item.
                var items = customManufacturerPartsForMerge?.TryGetValue(key, out var val) == true
                    ? val
                    : null;
                item.SetCustomPartsForMergeSuppliers(items);
            }
        }
        
        private async Task<PartsWithPartChoiceInfoResult> GetDynamicDataFromComponent(
            ManagedDesignComponentDescriptor managed)
        {
            // Without a supply-chain manager, every item's lookup sees a null result.
            if (componentSupplyChainManager == null)
                return null;

            try
            {
                IsDynamicDataLoading = true;
                if (SupplyChainEntry.Instance.PartExtraDataManager is not null)
                {
                    await SupplyChainEntry.Instance
                        .PartExtraDataManager.InitializeAsync(forced: false)
                        .ConfigureAwait(false);
                }

                // Every supported extra-data type except LifeCycle is requested. If the extra-data
                // manager is absent, this and extraIds are null.
                var parameterTypes = SupplyChainEntry.Instance.PartExtraDataManager
                    ?.GetSupportedExtraDataItemTypes()
                    ?.Where(type => type != PartExtraDataItemType.LifeCycle);
                var extraIds = SupplyChainEntry.Instance.PartExtraDataManager
                    ?.GetExtraDataIds(parameterTypes);

                var hasExtraParametersCapability = SupplyChainEntry.Instance.PartExtraDataManager?.HasPartExtraParametersCapability ?? false;
                // Extra parameters are requested only when the capability exists and at least one
                // id was resolved. For example, capability present but no ids gives false.
                var includeExtraParameters = hasExtraParametersCapability && extraIds?.Any() == true;
                var mergeCustomOffersEnabled = Utils.IsMergeCustomOffersFeatureSupported(EDP.Utils.GetDXPServerManager()?.GetEnterpriseVault()?.GetVaultGUID())
                             && Utils.IsMergeCustomOffersEnabled();

                var request = new ComponentIdRequest(managed.VaultGuid, managed.ItemGuid, managed.RevisionGuid)
                {
                    Options = new()
                    {
                        IncludeParameters = true,
                        IncludeExtraParameters = includeExtraParameters,
                        SelectedPartExtraParameters = extraIds,
                        IncludeCustomSuppliers = mergeCustomOffersEnabled
                    }
                };
                return await componentSupplyChainManager.GetSupplyChainAsync(request)
                    .ConfigureAwait(true);
            }
            finally
            {
                // Cleared once the request finishes or throws, so the flag covers only this shared
                // request, not per-item processing.
                IsDynamicDataLoading = false;
            }
        }

        private PartChoiceViewModel_VaultBased CreateManagedPartChoice(PartChoice pc,
            Task<PartsWithPartChoiceInfoResult> getPartsTask)
        {
            // The Lazy defers the match until an item first asks for its data. All items share
            // getPartsTask, so one request serves the whole list.
            var viewModel = PartChoiceViewModel_VaultBased.Create(pc, new Lazy<Task<PartChoiceDynamicDataItem>>(() => GetPartChoiceDynamicDataAsync(pc, getPartsTask)), ComponentDescriptor as ManagedDesignComponentDescriptor);
            // IsEditable is false from the constructor, so rank editing stays off here too.
            viewModel.CanEditRank = IsEditable;
            viewModel.UtmContent = UtmContent;
            viewModel.ShowSpnLinks = true;
            return viewModel;
        }

        private async Task<PartChoiceDynamicDataItem> GetPartChoiceDynamicDataAsync(PartChoice pc, Task<PartsWithPartChoiceInfoResult> getPartsTask)
        {
            var result = await getPartsTask.ConfigureAwait(false);
            // Matches by RecordGuid, ignoring case, when the choice has one; otherwise by
            // manufacturer part. A null result or no match passes null to
            // GetPartChoiceDynamicData.
            var info = result?.ManufacturerPartsPartChoiceInfo.FirstOrDefault(item => {
                if (!string.IsNullOrEmpty(pc.RecordGuid))
                    return pc.RecordGuid.Equals(item.PartChoiceGuid, StringComparison.OrdinalIgnoreCase);
                else
                    // Specific to Part's choices on Component Doc's Models tab
                    // the order of choices is different
                    // relative to choices on Component Doc's General tab and Parameters panel from Manage Parts action
                    // so try to find the right one on fly
                    return PartChoiceComparison.IsSameManufacturerPartAs(pc, item);
            });
            return GetPartChoiceDynamicData(info);
        }

        private UnmanagedComponentPartChoiceViewModel CreateUnmanagedPartChoice(PartChoice pc)
        {
            var result = UnmanagedComponentPartChoiceViewModel.Create(pc);
            result.CanEditRank = IsEditable;
            return result;
        }
    }
}
