/*
 * Loads, shows and saves the ranked list of part choices for one vault item revision.
 * LoadDataAsync clears the list and starts a supply-chain fetch for the component. It then reads
 * the part choices either from that fetch, when merging custom offers is supported and enabled, or
 * from the part-choice manager. Cloned copies are kept as a baseline, and each choice is wrapped
 * in a view model whose dynamic data is resolved lazily from the shared fetch task. AssignItems
 * and OnCollectionChanged subscribe every item, so a SystemRank change on any item sends the
 * current list and the baseline through UpdateDataAsync.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Specialized;
using System.ComponentModel;
using Melnotro.Edp.PartSearch.Engine.Interfaces.PartChoice;
using Melnotro.Edp.PartSearch.Interfaces.SupplyChain;
using Melnotro.Edp.PartSearch.Views.Common;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.SupplierParts;

namespace Melnotro.Edp.PartSearch.Views.PartChoice.ViewModels
{
    public class PartChoiceListViewModel_VaultBased : PartChoiceListViewModelBase
    {
        private ObservableCollection<PartChoiceViewModel_VaultBased> items;
        private IList<PartChoiceViewModel_VaultBased> selectedItems;

        /// <summary>
        /// Read once at construction; when it is null, no component dynamic data is fetched and
        /// CanChangePartChoices returns false.
        /// </summary>
        private readonly IComponentSupplyChainManager componentSupplyChainManager = SupplyChainEntry.Instance.ComponentSupplyChainManager;
      

        /// <summary>
        /// When false, UpdateDataAsync returns without saving, so rank changes stay only in the
        /// view models.
        /// </summary>
        public bool ApplyChanges { get; set; } = true;

        public PartChoiceListViewModel_VaultBased()
        {

        }

        public bool IsFullPCLControl
        {
            // Needs both vault support and the enabled setting; when true, ranks are not editable
            // even in an editable list.
            get => EDP.Utils.IsPCLControlSupported(VaultGuid) && EDP.Utils.IsFullPCLControlEnabled();
        }

        public string VaultGuid { get; set; }

        public string ItemGuid { get; set; }

        public string RevisionGuid { get; set; }

        /// <summary>
        /// Baseline sent next to the current choices on each update; it holds clones so edits to
        /// item data do not alter it, and it is replaced after each completed save.
        /// </summary>
        public IList<Engine.Interfaces.PartChoice.PartChoice> InitialPartChoices { get; set; }

        public ObservableCollection<PartChoiceViewModel_VaultBased> Items
        {
            get => items;

            private set => Set(ref items, value, nameof(Items));
        }

        public IList<PartChoiceViewModel_VaultBased> SelectedItems
        {
            get => selectedItems;
            set => Set(ref selectedItems, value, nameof(SelectedItems));
        }

        /// <summary>
        /// StartLoadingDynamicData, SetCustomPartsForMergeSuppliers, UpdateDataAsync and AddItem
        /// read Items without a null check, so they must not run between Reset and the next
        /// AssignItems.
        /// </summary>
        public void Reset()
        {
            Items = null;
            SelectedItems = null;
        }


        public override async Task<bool> LoadDataAsync(CancellationToken cancellationToken, bool withDynamicLoading)
        {
            // Checked before IsLoading is set, so a call that is already cancelled leaves the
            // loading flag untouched.
            cancellationToken.ThrowIfCancellationRequested();

            IsLoading = true;
            try
            {
                Reset();

                // An unavailable service gives false rather than an exception, and Items stays
                // null after Reset.
                var partChoiceEditManager = Engine.Interfaces.ServiceFactory.Instance.GetPartChoiceManager(VaultId.FromGuid(VaultGuid));
                if (!partChoiceEditManager.IsServiceAvailable())
                {
                    return false;
                }
                // Started here but not awaited, so the fetch runs while part choices are read; the
                // same task is later shared by every item's lazy dynamic data.
                var getComponentDynamicDataTask = GetDynamicDataFromComponent();

                var vaultGuid = VaultGuid;
                // With merging, the choices come from the component fetch itself; a null fetch
                // result gives an empty list.
                bool mergeFeatureSupported = Utils.IsMergeCustomOffersFeatureSupported(vaultGuid) && Utils.IsMergeCustomOffersEnabled();
                List<Engine.Interfaces.PartChoice.PartChoice> partChoices;
                if (mergeFeatureSupported)
                {
                    var componentDynamicData = await getComponentDynamicDataTask.ConfigureAwait(false);
                    cancellationToken.ThrowIfCancellationRequested();
                    partChoices = componentDynamicData?.ManufacturerPartsPartChoiceInfo.Select(info => Utils.ConvertToPartChoice(info)).ToList() ?? new List<Engine.Interfaces.PartChoice.PartChoice>();
                }
                else
                {
                    var getPartChoicesRequest = new PartChoiceRequest()
                    {
                        ItemGuid = ItemGuid,
                        RevisionGuid = RevisionGuid
                    };
                    var getPartChoicesResult = await partChoiceEditManager.GetPartChoicesAsync(getPartChoicesRequest).ConfigureAwait(false);
                    cancellationToken.ThrowIfCancellationRequested();
                    partChoices = getPartChoicesResult.PartChoices.ToList().ConvertAll(pc => pc.Clone());
                }
                // A second set of clones kept as the baseline. For example, with three choices,
                // Items wraps three copies and InitialPartChoices holds three others, so edits in
                // the list do not reach the baseline.
                InitialPartChoices = partChoices.ConvertAll(pc => pc.Clone());

                // With no choices, an empty list is assigned, and custom merge parts and dynamic
                // loading are skipped.
                if (InitialPartChoices.Count == 0)
                {
                    AssignItems(Enumerable.Empty<PartChoiceViewModel_VaultBased>());
                    return true;
                }

                // View models sets dynamic data only in case of dynamic loading
                var newItems = partChoices.Select(pc => CreatePartChoice(pc, getComponentDynamicDataTask));
                // The Select is deferred, so the view models are created when AssignItems copies
                // the sequence; each one only wraps a Lazy, so no per-item lookup starts yet.
                AssignItems(newItems);

                // Filled only when the vault GUID equals the fixed GUID below, compared ignoring
                // case; for other vaults SetCustomPartsForMergeSuppliers is not called.
                Dictionary<ManufacturerPartKey, List<ManufacturerPart>> customManufacturerPartsForMerge = null;
                if (String.Equals(vaultGuid, "B7D15EC3-160A-466F-A46C-7801FE6295A7", StringComparison.OrdinalIgnoreCase))
                {
                    customManufacturerPartsForMerge = await GetCustomManufacturerPartsForMergeSuppliersForPartCatalogComponents(newItems).ConfigureAwait(false);
                    SetCustomPartsForMergeSuppliers(customManufacturerPartsForMerge);
                }

                // Without dynamic loading, each item's lazy data stays unstarted until
                // StartLoadingDynamicData is called.
                if (withDynamicLoading)
                {
                    StartLoadingDynamicData();
                }
                return true;

            }
            finally
            {
                // Runs on every exit path, including cancellation and the early false return.
                IsLoading = false;
            }
        }

        public async Task UpdateDataAsync()
        {
            try
            {
                // A missing vault GUID or ApplyChanges set to false ends the save quietly.
                if (string.IsNullOrEmpty(VaultGuid) || !ApplyChanges)
                {
                    return;
                }

                var partChoiceEditManager = Engine.Interfaces.ServiceFactory.Instance.GetPartChoiceManager(VaultId.FromGuid(VaultGuid));
                if (!partChoiceEditManager.IsServiceAvailable())
                {
                    // Unlike LoadDataAsync, an unavailable service is an error here rather than a
                    // false result.
                    throw new Exception("Part Choice Edit API not available");
                }
                // The order of Items is the order sent, so the ranks saved follow the list as it
                // stands.
                var partChoices = Items.Select(item => item.Data).ToList();
                var updatePartChoicesRequest = new PartChoiceUpdateRequest()
                {
                    ItemGuid = ItemGuid,
                    RevisionGuid = RevisionGuid,
                    VaultGuid = VaultGuid,
                    InitialPartChoices = InitialPartChoices,
                    PartChoices = partChoices
                };

                await partChoiceEditManager.UpdatePartChoicesAsync(updatePartChoicesRequest).ConfigureAwait(false);

                // The baseline is replaced only after the update completes; if the call throws,
                // the old baseline is kept for the next save.
                InitialPartChoices = partChoices.ConvertAll(pc => pc.Clone()).ToList();
            }
            finally
            {
                IsLoading = false;
            }
        }

        public void StartLoadingDynamicData()
        {
            // ToList takes a snapshot, so changes to the collection during the loop do not break
            // enumeration.
            foreach (var item in Items.ToList())
            {
                item.StartLoadingDynamicData();
            }
        }

        private void SetCustomPartsForMergeSuppliers(Dictionary<ManufacturerPartKey, List<ManufacturerPart>> customManufacturerPartsForMerge)
        {
            foreach (var item in Items.ToList())
            {
                // A null dictionary or a key with no entry passes null to the item.
                var customSuppliers = customManufacturerPartsForMerge?.TryGetValue(item.GetPartKey(), out var customOffers) == true ? customOffers : null;
                item.SetCustomPartsForMergeSuppliers(customSuppliers);
            }
        }

        /// <summary>
        /// Matches in three tiers. Equal non-empty managed part GUIDs, ignoring case, match at
        /// once. Otherwise, when both sides carry a source GUID and a part id, Equals decides.
        /// Otherwise the manufacturer part comparison decides. Null on either side never matches.
        /// </summary>
        private static bool IsSamePart(Engine.Interfaces.PartChoice.PartChoice x, Engine.Interfaces.PartChoice.PartChoice y)
        {
            if (x is null || y is null)
            {
                return false;
            }
            if (!string.IsNullOrEmpty(x.ManagedPartGuid) && !string.IsNullOrEmpty(y.ManagedPartGuid) &&
                string.Equals(x.ManagedPartGuid, y.ManagedPartGuid, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            if (!string.IsNullOrEmpty(x.PartSourceGuid) && !string.IsNullOrEmpty(x.PartId) && !string.IsNullOrEmpty(y.PartSourceGuid) && !string.IsNullOrEmpty(y.PartId))
            {
                return x.Equals(y);
            }
            return PartChoiceComparison.IsSameManufacturerPartAs(x, y);
        }

        /// <summary>
        /// Gives null without a component supply-chain manager; IsDynamicDataLoading is true only
        /// while the fetch runs.
        /// </summary>
        private async Task<PartsWithPartChoiceInfoResult> GetDynamicDataFromComponent()
        {

            if (componentSupplyChainManager == null)
            {
                return null;
            }

            try
            {
                IsDynamicDataLoading = true;
                if (SupplyChainEntry.Instance.PartExtraDataManager != null)
                {
                    await SupplyChainEntry.Instance.PartExtraDataManager.InitializeAsync().ConfigureAwait(false);
                }

                //Filter part extra parameter/feature types, since it is from Melnotro designer we can only set parameter features, since there is no features.
                var partExtraFilterTypes = SupplyChainEntry.Instance.PartExtraDataManager?.GetSupportedExtraDataItemTypes()
                    ?.Where(type => type != PartExtraDataItemType.Feature);
                // The ids exclude the feature type; extra parameters are requested only when the
                // manager has the capability and at least one id remains.
                var partExtraIds = SupplyChainEntry.Instance.PartExtraDataManager?.GetExtraDataIds(partExtraFilterTypes);

                var includePartExtra = (SupplyChainEntry.Instance.PartExtraDataManager?.HasPartExtraParametersCapability ?? false)
                                       && (partExtraIds?.Any() ?? false);

                var vaultGuid = VaultGuid;
                var itemGuid = ItemGuid;
                var revGuid = RevisionGuid;
                // Checked against the enterprise vault GUID rather than VaultGuid, so
                // IncludeCustomSuppliers here can differ from the merge branch taken in
                // LoadDataAsync.
                bool mergeFeatureSupported = Utils.IsMergeCustomOffersFeatureSupported(EDP.Utils.GetDXPServerManager()?.GetEnterpriseVault()?.GetVaultGUID()) && Utils.IsMergeCustomOffersEnabled();
              
                var fetchRequest = new ComponentIdRequest(vaultGuid, itemGuid, revGuid)
                {
                    Options = new SupplyChainRequestOptions
                    {
                        IncludeCustomSuppliers = mergeFeatureSupported,
                        IncludeParameters = true,
                        IncludeExtraParameters = includePartExtra,
                        SelectedPartExtraParameters = partExtraIds
                    }
                };
                return await componentSupplyChainManager.GetSupplyChainAsync(fetchRequest).ConfigureAwait(true);
            }
            finally
            {
                IsDynamicDataLoading = false;
            }
        }

        private PartChoiceViewModel_VaultBased CreatePartChoice(Engine.Interfaces.PartChoice.PartChoice pc, Task<PartsWithPartChoiceInfoResult> getPartsTask)
        {
            // The Lazy makes GetPartChoiceDynamicDataAsync run at most once per item, and only
            // when its data is first asked for.
            var lazyGetDynamicData = new Lazy<Task<PartChoiceDynamicDataItem>>(() => GetPartChoiceDynamicDataAsync(pc, getPartsTask));
            var partChoiceDependent = new ManagedDesignComponentDescriptor(VaultGuid, ItemGuid, RevisionGuid);
            var pcViewModel =  PartChoiceViewModel_VaultBased.Create(pc, lazyGetDynamicData, partChoiceDependent);
            pcViewModel.CanEditRank = IsEditable && !IsFullPCLControl;
            pcViewModel.UtmContent = UtmContent;
            return pcViewModel;
        }

        /// <summary>
        /// Matches in two passes. In the first, a choice with a record GUID matches an entry with
        /// valid part-choice info by GUID, ignoring case, while entries with invalid info fall back
        /// to part identity. If nothing matches, the second pass uses part identity for every
        /// entry. A null fetch result gives null.
        /// </summary>
        private async Task<PartChoiceDynamicDataItem> GetPartChoiceDynamicDataAsync(Engine.Interfaces.PartChoice.PartChoice pc, Task<PartsWithPartChoiceInfoResult> getPartsTask)
        {
            var partsWithDynamicData = await getPartsTask.ConfigureAwait(false);
            if (partsWithDynamicData == null)
            {
                return null;
            }

            var data = partsWithDynamicData.ManufacturerPartsPartChoiceInfo.FirstOrDefault(item =>
                    !String.IsNullOrEmpty(pc.RecordGuid) && !item.InvalidPartChoiceInfo ? pc.RecordGuid.Equals(item.PartChoiceGuid, StringComparison.OrdinalIgnoreCase) : IsSamePart(item, pc));
            if (data == null)
            {
                data = partsWithDynamicData.ManufacturerPartsPartChoiceInfo.FirstOrDefault(item => IsSamePart(item, pc));
            }
            return GetPartChoiceDynamicData(data);
        }

        private bool IsSamePart(ManufacturerPart part, Engine.Interfaces.PartChoice.PartChoice partChoice)
        {
            // With both ids present, the ids must match exactly and the provider GUID must equal
            // the source GUID ignoring case, with null taken as empty; otherwise the manufacturer
            // comparison decides.
            if (!string.IsNullOrEmpty(part.Id) && !string.IsNullOrEmpty(partChoice.PartId))
                return part.Id == partChoice.PartId && string.Equals(part.ProviderInfo.Guid ?? string.Empty, partChoice.PartSourceGuid ?? string.Empty, StringComparison.OrdinalIgnoreCase);
            else
                return PartChoiceComparison.IsSameManufacturerPartAs(partChoice, part);
        }

        private async Task<PartsWithPartChoiceInfoResult> GetDynamicDataFromPart(ManufacturerPart part)
        {

            // Used for parts added through AddItem; without a part manager there is no dynamic
            // data.
            if (PartManager == null)
            {
                return null;
            }

            var supplierPartRequest = new SupplierPartsRequest()
            {
                ProviderInfo = part.ProviderInfo,
                PartDescriptor = new PartDescriptor(part.Id)
            };
            var supplierPartsResult = await PartManager.GetSupplierPartsAsync(supplierPartRequest).ConfigureAwait(false);
            (part.SupplierLinks ?? (part.SupplierLinks = new List<SupplierPart>())).AddRange(supplierPartsResult.SupplierParts.Where(sp => !part.SupplierLinks.Any(sp.Equals) && !part.CustomSupplierParts.Any(sp.Equals)).ToList());

            // Wrapped as a single-entry result, so GetPartChoiceDynamicDataAsync can match it the
            // same way as a component fetch.
            return new PartsWithPartChoiceInfoResult
            {
                ManufacturerPartsPartChoiceInfo = new[] { new ManufacturerPartWithPartChoiceInfo(part) },
                TotalFound = 1
            };
        }

        /// <summary>
        /// Keeps subscriptions in step with the collection, so items added later by AddItem also
        /// save on a rank change, and removed items stop doing so.
        /// </summary>
        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (INotifyPropertyChanged item in e.NewItems)
                {
                    item.PropertyChanged += OnItemPropertyChanged;
                }
            }

            if (e.OldItems != null)
            {
                foreach (INotifyPropertyChanged item in e.OldItems)
                {
                    item.PropertyChanged -= OnItemPropertyChanged;
                }
            }
        }
      
        private async void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a SystemRank change triggers a save; other property changes are ignored.
            if ("SystemRank".Equals(e.PropertyName))
            {
                await UpdateDataAsync();
            }
        }


        public void AssignItems(IEnumerable<PartChoiceViewModel_VaultBased> newItems)
        {

            Items = new ObservableCollection<PartChoiceViewModel_VaultBased>(newItems);

            // Items in the initial sequence are subscribed here, since CollectionChanged is
            // attached afterwards and fires only for later changes.
            foreach (var item in Items)
            {
                item.PropertyChanged += OnItemPropertyChanged;
                item.CanEditRank = IsEditable && !IsFullPCLControl;
            }
            Items.CollectionChanged += OnCollectionChanged;
            // Selection starts empty for each newly assigned list.
            SelectedItems = new List<PartChoiceViewModel_VaultBased>();
        }

        public void AddItem(Engine.Interfaces.PartChoice.PartChoice partChoice, ManufacturerPart part)
        {
            // A part already in the list by the three-tier rules is ignored.
            if (Items.Any(item => IsSamePart(item.Data, partChoice)))
                return;
            // GetDynamicDataFromPart is called here, so its supplier fetch starts at once, while
            // matching stays lazy; Items.Add then subscribes the new item through
            // OnCollectionChanged.
            var newPartChoice = CreatePartChoice(partChoice, GetDynamicDataFromPart(part));
            Items.Add(newPartChoice);
        }

        public bool CanChangePartChoices()
        {
            // False without a manager; otherwise the manager decides for this vault and the single
            // item GUID.
            return componentSupplyChainManager != null && componentSupplyChainManager.CanChangePartChoices(this.VaultGuid, new [] { this.ItemGuid });
        }
    }
}
