/*
 * Builds and edits the part choice list for one component in a component library document.
 * LoadDataAsync clears the list and starts one provider request for all of the component's part
 * choices. It builds the view models at once, and each one awaits that same request for its
 * supplier data. When the request finishes, lifecycles and supplier data are copied onto the
 * items, with offers merged across sources when that feature is on. AddItem and RemoveItems change
 * the component's part choice data directly, then mark the component and document as changed and
 * refresh the document. Component and Document are used without null checks, so both must be set
 * before any of these calls.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Dxp.Classes;
using Melnotro.Edp.Classes.Community.Core.Interfaces;
using Melnotro.Edp.PartSearch.Engine.Interfaces.PartChoice;
using Melnotro.Edp.PartSearch.Views.Common;
using Melnotro.Edp.PartSearch.Views.PartChoice;
using Melnotro.Edp.PartSearch.Views.PartChoice.ViewModels;
using static Melnotro.Edp.SupplyChain.Afs.Config;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;
using Melnotro.SupplyChain.Views.ViewModels;
using DXP;
using Rt_ComponentLibrary;

namespace Melnotro.Edp.PartSearch.Plugin.SupplyChain
{
    public class PartChoiceListViewModel_FileBased : PartChoiceListViewModelBase
    {
        /// <summary>
        /// Set from the parameter list in SetState. When true, view models are built slot by slot
        /// from the required part choices, each with its slot index, instead of in part choice data
        /// order.
        /// </summary>
        private bool fixedPartChoicesPosition;
        private ObservableCollection<PartChoiceViewModel_FileBased> items;
        private IList<PartChoiceViewModel_FileBased> selectedItems;

        public PartChoiceListViewModel_FileBased()
        {
        }

        protected override void SetState(ParameterList parameters)
        {
            base.SetState(parameters);
            // Runs after the base state is applied, so the next LoadDataAsync picks its builder
            // from the current parameters.
            ParameterListHelper.GetParameterIfExists(parameters, "FixedPartChoicesPosition", ref this.fixedPartChoicesPosition);
        }

        public ObservableCollection<PartChoiceViewModel_FileBased> Items
        {
            get => items;
            private set => Set(ref items, value);
        }

        public IList<PartChoiceViewModel_FileBased> SelectedItems
        {
            get => selectedItems;
            set => Set(ref selectedItems, value);
        }

        /// <summary>
        /// Leaves Items null until AssignItems runs, so code that reads Items between these two
        /// calls would fail.
        /// </summary>
        public void Reset()
        {
            Items = null;
            SelectedItems = null;
        }

        public IComponentDefinition Component { get; set; }
        public IComponentLibraryDocument Document { get; set; }

        /// <summary>
        /// Creating the collection enumerates the lazy builders once, so each view model and its
        /// loader is created once here. Selection starts as an empty list, not null.
        /// </summary>
        public void AssignItems(IEnumerable<PartChoiceViewModel_FileBased> newItems)
        {
            Items = new ObservableCollection<PartChoiceViewModel_FileBased>(newItems);
            SelectedItems = new List<PartChoiceViewModel_FileBased>();
        }

        /// <summary>
        /// Puts the new data in the first free required slot that is not internal and is visible.
        /// If there is none, it creates a visible slot with a unique name and appends it to the
        /// component set. The new data is typed as sourcing data and points to that slot. The
        /// refresh message is discarded.
        /// </summary>
        public void AddItem(PartChoice partChoice, ManufacturerPart part)
        {
            // A slot counts as free when no part choice data of the component refers to it.
            var vacantRequiredPartChoice = GetVacantRequiredPartChoices()
                .Where(rpc => !rpc.GetIsInternalID() && rpc.GetVisible()).FirstOrDefault();

            if (vacantRequiredPartChoice == null)
            {
                vacantRequiredPartChoice = Document.CreateRequiredPartChoice();
                vacantRequiredPartChoice.SetIsInternalID(false);
                vacantRequiredPartChoice.SetVisible(true);
                vacantRequiredPartChoice.SetName(GetUniqueRequiredPartChoiceName());
                var requiredPartChoices = Document.GetComponentSet().RequiredPartChoices();
                requiredPartChoices.Add(vacantRequiredPartChoice);
            }

            var pcd = Document.CreatePartChoiceData();
            pcd.SetDescription(partChoice.Description);
            pcd.SetManufacturerName(partChoice.Manufacturer);
            pcd.SetMPN(partChoice.PartNumber);
            pcd.SetPartID(partChoice.PartId);
            pcd.SetPartChoiceType((int)Melnotro.Edp.SupplyChain.Contracts.PartProviders.PartChoiceType.SourcingData);
            pcd.SetPartSourceGUID(partChoice.PartSourceGuid);
            pcd.SetRequiredPartChoice(vacantRequiredPartChoice);

            // The state index value is passed as it stands. Together with the changed flags, it
            // marks the component for the document refresh below.
            Component.GetPartChoiceDatas().Add(pcd);
            Component.SetPartChoiceListChanged(true);
            Component.SetStateIndex(2);

            Document.SetModified(true);
            var message = string.Empty;
            Document.Refresh(ref message);
        }

        /// <summary>
        /// Matches the component's entries against the view models' Data with Contains, so an entry
        /// is removed only if it equals one of the given items' data.
        /// </summary>
        public void RemoveItems(IEnumerable<PartChoiceViewModel_FileBased> items)
        {
            var itemsData = items.Select(i => i.Data);
            var partChoices = Component.GetPartChoiceDatas();
            // Walks backward so a deletion does not shift the entries still to be visited. For
            // example, with 3 entries, deleting index 1 leaves index 0 where it was.
            for (int i = partChoices.Count() - 1; i >= 0; i--)
            {
                var data = partChoices.Get(i);
                if (itemsData.Contains(data))
                {
                    partChoices.Delete(i);
                }
            }

            Component.SetPartChoiceListChanged(true);
            Component.SetStateIndex(2);

            Document.SetModified(true);
            var message = string.Empty;
            Document.Refresh(ref message);
        }

        /// <summary>
        /// Sends all non-null part choice data in one request. The vault guid is null when there is
        /// no active enterprise vault or it has no client.
        /// </summary>
        private Task<GetPartsResponse> GetPartsTask(bool mergeCustomOffers, CancellationToken cancellationToken)
        {
            var partChoices = GetComponentPartChoices().ToList();
            var vaultGuid= Vaults.GetActiveEnterpriseVault()?.VaultClient?.Guid;
            var comonentGuid = Component.GetGUID();
            var revisionGuid = Component.GetRevisionGUID();
            return PartProvider.GetPartsAsync(partChoices, vaultGuid, comonentGuid, revisionGuid, mergeCustomOffers,
                cancellationToken);
        }

        public override async Task<bool> LoadDataAsync(CancellationToken cancellationToken, bool withDynamicLoading = false)
        {
            cancellationToken.ThrowIfCancellationRequested();
            IsLoading = true;
            try
            {
                Reset();

                var mergeCustomOffers = Melnotro.Edp.PartSearch.Views.Common.Utils.IsMergeCustomOffersFeatureSupported()
                                        && Melnotro.Edp.PartSearch.Views.Common.Utils.IsMergeCustomOffersEnabled();

                // The request starts before the view models exist, so every view model's loader
                // awaits this same task and the provider is called once per load.
                var getPartsTask = GetPartsTask(mergeCustomOffers, cancellationToken);
                var models = fixedPartChoicesPosition ? CreatePartChoiceViewModelsWithFixedPosition(getPartsTask) : CreatePartChoiceViewModels(getPartsTask);
                AssignItems(models);
                // ConfigureAwait(true) resumes on the captured context, so Items is read and
                // changed there after the items have started loading.
                if (withDynamicLoading)
                {
                    // Let UI update with models without 'dynamic' data
                    await Task.Factory.StartNew(StartLoadingDynamicData, cancellationToken).ConfigureAwait(true);
                    cancellationToken.ThrowIfCancellationRequested();
                }
                
                // Cancellation is checked again after each await, so a cancelled load never
                // applies stale results to the new Items.
                var getPartsResult = await  getPartsTask.ConfigureAwait(true);
                cancellationToken.ThrowIfCancellationRequested();

                var mpParts = getPartsResult.PartsByMpn;
                if (mpParts is not null)
                {
                    // Only items with both a manufacturer name and an MPN get a key, so items
                    // missing either one get no lifecycles and no supplier data here.
                    var allManufacturerPartKeys = Items.Where(item => !string.IsNullOrWhiteSpace(item.ManufacturerName) && !string.IsNullOrWhiteSpace(item.MPN))
                            .Select(part => part.GetPartKey())
                            .ToList();

                    // For each distinct key, the first matching manufacturer part across the
                    // response groups wins. The ContainsKey check keeps two items that share a key
                    // from adding it twice. The stored list can be null when the part has no
                    // lifecycles.
                    var allPartLifecycles = new Dictionary<ManufacturerPartKey, List<PartLifecycle>>();
                    foreach (var key in allManufacturerPartKeys)
                    {
                        if (!allPartLifecycles.ContainsKey(key))
                        {
                            foreach (var mp in mpParts)
                            {
                                var manufacturerPart = mp.ManufacturerParts?.FirstOrDefault(p => p.GetPartKey().Equals(key));
                                if (manufacturerPart != null)
                                {
                                    allPartLifecycles.Add(key, manufacturerPart.Lifecycles?.ToList());
                                    break;
                                }
                            }
                        }
                    }

                    foreach (var item in Items)
                    {
                        var partKey = item.GetPartKey();
                        if (allPartLifecycles.TryGetValue(partKey, out var lifecycles))
                        {
                            item.Parameters?.ExtraData?.SetLifecycles(lifecycles);

                            // The supplier part must come from the response group whose source
                            // guid matches the item's source guid, ignoring case, even though
                            // lifecycles above may come from any group.
                            var part = mpParts?.FirstOrDefault(p => string.Equals(p.PartSourceGuid, item.Data.GetPartSourceGUID(), System.StringComparison.OrdinalIgnoreCase))?.ManufacturerParts?.FirstOrDefault(mp=>mp.GetPartKey().Equals(item.GetPartKey()));
                            if (part != null)
                            {
                                // The provider call has responded.
                                // There can be dynamic data in it but the data binding for this view model
                                // is still not performed.
                                var partsForMergedSuppliers =
                                    mergeCustomOffers &&
                                    string.IsNullOrEmpty(item?.Data?.GetGUID())
                                        ? mpParts?.SelectMany(r => r.ManufacturerParts?.Where(p => p.GetAllPartKeys().Any(partKey.Equals)) ?? Enumerable.Empty<ManufacturerPart>())?.ToList()
                                        : null;
                                var mergedSuppliers =
                                    partsForMergedSuppliers?.SelectMany(partWithSuppliers => partWithSuppliers.SupplierLinks ?? Enumerable.Empty<SupplierPart>()).ToList();

                                if (partsForMergedSuppliers != null)
                                {
                                    // As on this moment, dynamic data is the wrapped response. Overwrite it.
                                    SetDynamicDataToItem(part, mergedSuppliers, item, partsForMergedSuppliers, true);
                                }
                                else if (item.DynamicData.State == Search.Common.View.ViewModels.LoaderState.Loading)
                                {
                                    // At this moment, part choice view model has started loading dynamic data (tied to the
                                    // provider call task). Let it finish and assign real data after that.
                                    item.DynamicDataChanged += () =>
                                    {
                                        SetDynamicDataToItem(part, mergedSuppliers, item, partsForMergedSuppliers);
                                    };
                                }
                                else
                                {
                                    // It is possible that part choice view model has started loading dynamic data (tied to the
                                    // provider call task). The data will be overridden in LoadDataAsync -> SetDynamicData.
                                    SetDynamicDataToItem(part, mergedSuppliers, item, partsForMergedSuppliers);
                                }
                            }
                        }
                    }
                }
                return true;
            }
            finally
            {
                IsLoading = false;
            }
        }

        /// <summary>
        /// Without forced, the data is written only while the item has no supplier parts, so data
        /// already loaded by the item's own loader is kept.
        /// </summary>
        private static void SetDynamicDataToItem(ManufacturerPart part, List<SupplierPart> mergedSuppliers, PartChoiceViewModel_FileBased item, List<ManufacturerPart> partsForMergedSuppliers, bool forced = false)
        {
            if (forced || item.SupplierParts == null)
            {
                var dynamicData = GetPartChoiceDynamicData(part, mergedSuppliers);
                item.SetDynamicData(dynamicData, partsForMergedSuppliers);
            }
        }
        
        private void StartLoadingDynamicData()
        {
            // Iterates over a copy, so a change to Items during loading cannot break the
            // enumeration.
            foreach (var item in Items.ToList()) // Make a snapshot.
            {
                item.StartLoadingDynamicData();
            }
        }

        /// <summary>
        /// Picks the lowest free number from 1 up. For example, with names "Part Choice 1" and
        /// "Part Choice 2", it returns "Part Choice 3"; with only "Part Choice 2", it returns "Part
        /// Choice 1".
        /// </summary>
        private string GetUniqueRequiredPartChoiceName()
        {
            var prefix = "Part Choice ";
            var index = 1;
            var name = $"{prefix}{index}";
            var requiredPartChoices = Document.GetComponentSet().RequiredPartChoices();
            var allReqPartChoiceNames = new HashSet<string>();
            for (int i = 0; i < requiredPartChoices.Count(); i++)
            {
                allReqPartChoiceNames.Add(requiredPartChoices.Get(i).GetName());
            }
            while (allReqPartChoiceNames.Contains(name))
            {
                name = $"{prefix}{++index}";
            }

            return name;
        }

        /// <summary>
        /// ConfigureAwait(false) lets the result lookup run off the captured context. Returns null
        /// when the response has no part for this part choice, and the lookup passes no merged
        /// suppliers.
        /// </summary>
        private static async Task<PartChoiceDynamicDataItem> GetDynamicDataLoader(PartChoiceDataWrapper partChoice, Task<GetPartsResponse> getPartsTask)
        {
            
            var getPartsResult = await getPartsTask.ConfigureAwait(false);
            if (getPartsResult.FindPart(partChoice, out var part))
            {
                return GetPartChoiceDynamicData(part, null);
            }


            return null;
        }

        /// <summary>
        /// The loader task starts here, when the view model is created. The Lazy only hands back
        /// that running task and does not defer the call. UtmContent is copied from the list.
        /// </summary>
        private PartChoiceViewModel_FileBased CreatePartChoiceViewModel(IPartChoiceData partChoiceData, Task<GetPartsResponse> getPartsTask)
        {
            var wrapper = new PartChoiceDataWrapper(partChoiceData);
            var loader= GetDynamicDataLoader(wrapper, getPartsTask);
            
            return new PartChoiceViewModel_FileBased(Document, Component, partChoiceData, new Lazy<Task<PartChoiceDynamicDataItem>>(() => loader))
            {
                UtmContent = UtmContent
            };
        }

        /// <summary>
        /// Deferred, so the view models and their loaders are created only when AssignItems
        /// enumerates the sequence.
        /// </summary>
        private IEnumerable<PartChoiceViewModel_FileBased> CreatePartChoiceViewModels(Task<GetPartsResponse> getPartsTask)
        {
            return GetComponentPartChoices().Select(partChoice => CreatePartChoiceViewModel(partChoice, getPartsTask));
        }

        /// <summary>
        /// The index is the slot position, so empty slots leave gaps in IndexInList. Only the first
        /// data item in a slot is shown, and data without a matching slot is left out. For example,
        /// with slots A, B and C and data only in A and C, this yields indexes 0 and 2.
        /// </summary>
        private IEnumerable<PartChoiceViewModel_FileBased> CreatePartChoiceViewModelsWithFixedPosition(Task<GetPartsResponse> getPartsTask)
        {
            var requiredPartChoices = GetRequiredPartChoices().ToList();
            var componentPartChoices = GetComponentPartChoices().ToList();
            for (int i = 0; i < requiredPartChoices.Count; i++)
            {
                var requiredPartChoice = requiredPartChoices[i];
                var partChoice = componentPartChoices.FirstOrDefault(pc => pc.GetRequiredPartChoice() == requiredPartChoice);
                if (partChoice != null)
                {
                    var model = CreatePartChoiceViewModel(partChoice, getPartsTask);
                    model.IndexInList = i;
                    yield return model;
                }
            }
        }

        /// <summary>
        /// The count is read once and null entries are skipped. The same holds for the component's
        /// part choice data below.
        /// </summary>
        private IEnumerable<IRequiredPartChoice> GetRequiredPartChoices()
        {
            var requiredPartChoices = Document.GetComponentSet().RequiredPartChoices();
            var count = requiredPartChoices.Count();
            for (int i = 0; i < count; i++)
            {
                var requiredPartChoice = requiredPartChoices.Get(i);
                if (requiredPartChoice != null)
                {
                    yield return requiredPartChoice;
                }
            }
        }
        
        private IEnumerable<IPartChoiceData> GetComponentPartChoices()
        {
            var partChoices = Component.GetPartChoiceDatas();
            var count = partChoices.Count();
            for (int i = 0; i < count; i++)
            {
                var partChoice = partChoices.Get(i);
                if (partChoice != null)
                {
                    yield return partChoice;
                }
            }
        }

        /// <summary>
        /// The hash set collects every slot referenced by the component's data, ignoring null
        /// references, so the filter is one lookup per slot.
        /// </summary>
        private IEnumerable<IRequiredPartChoice> GetVacantRequiredPartChoices()
        {
            var engagedRequiredPartChoices = new HashSet<IRequiredPartChoice>(GetComponentPartChoices()
                .Select(partChoice => partChoice.GetRequiredPartChoice()).Where(requiredPartChoice => requiredPartChoice != null));
            return GetRequiredPartChoices().Where(requiredPartChoice => !engagedRequiredPartChoices.Contains(requiredPartChoice));
        }
    }
}
