/*
 * Builds the three lists of a related-BOM comparison view. It filters the comparison table's
 * items, wraps each added, updated or removed item in a RelatedBomComparisonPartViewModel and sums
 * instance counts per category. Every part gets this class's SetSelectedItems as its selection
 * callback, so selecting one part clears the selection of all the others before the outer
 * setSelectedItems delegate is called. Health-based data is loaded only when InitFromHealthItems
 * is called after construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ActiveBOM.Catalog;
using Melnotro.BOM.Export.Contracts.JsonCompare;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto.Bom;
using RT_Workspace;

namespace Melnotro.ActiveBOM.Server.Common
{
    public class RelatedBomComparisonViewModel
    {
        private readonly IActiveBomManager bomManager;
        private readonly Func<IProject> getProject;
        private readonly Action<IEnumerable<IActiveBomCatalogItem>, bool> setSelectedItems;
        private readonly Func<string, BomItem> getHealthBomItem;
        private readonly Func<string, string, BomItem> getAlternativeHealthBomItem;

        /// <summary>
        /// Each count sums the instance counts of its items, not the number of parts. For example,
        /// two added items with 3 and 1 instances give two AddedParts entries and an
        /// AddedPartsCount of 4.
        /// </summary>
        public int AddedPartsCount { get; private set; }

        public int ChangedPartsCount { get; private set; }

        public int RemovedPartsCount { get; private set; }

        public int TotalCount => AddedPartsCount + ChangedPartsCount + RemovedPartsCount;

        public IBomTable BomTableV2 { get; }

        public List<RelatedBomComparisonPartViewModel> AddedParts { get; } = new List<RelatedBomComparisonPartViewModel>();
        
        public List<RelatedBomComparisonPartViewModel> ChangedParts { get; } = new List<RelatedBomComparisonPartViewModel>();

        public List<RelatedBomComparisonPartViewModel> RemovedParts { get; } = new List<RelatedBomComparisonPartViewModel>();

        /// <summary>
        /// refreshCurrentBomChanges is not stored; Initialize hands it to each part it creates.
        /// </summary>
        public RelatedBomComparisonViewModel(IBomTable bomTableV2,
            IActiveBomManager bomManager,
            Func<IProject> getProject,
            Action<bool, bool> refreshCurrentBomChanges,
            Action<IEnumerable<IActiveBomCatalogItem>, bool> setSelectedItems,
            Func<string, BomItem> getHealthBomItem,
            Func<string, string, BomItem> getAlternativeHealthBomItem)
        {
            this.bomManager = bomManager;
            this.getProject = getProject;
            this.setSelectedItems = setSelectedItems;
            this.getHealthBomItem = getHealthBomItem;
            this.getAlternativeHealthBomItem = getAlternativeHealthBomItem;
            BomTableV2 = bomTableV2;
            Initialize(refreshCurrentBomChanges);
        }

        private RelatedBomComparisonPartViewModel CreateRelatedBomComparisonPartViewModel(IItem item,
            Action<bool, bool> refreshCurrentBomChanges)
        {
            // Passes the private three-argument SetSelectedItems rather than the outer delegate,
            // so every part's selection change is routed through this class.
            return new RelatedBomComparisonPartViewModel(item, bomManager, getProject, refreshCurrentBomChanges, SetSelectedItems, getHealthBomItem, getAlternativeHealthBomItem);
        }

        private void Initialize(Action<bool, bool> refreshCurrentBomChanges)
        {
            // With a null table or a null item collection, all lists stay empty and every count
            // stays zero.
            if (BomTableV2?.Items != null)
            {
                var itemsBeingDisplayed = BomTableV2.Items.Where(ShouldBeDisplayed);
                
                foreach (var item in itemsBeingDisplayed)
                {
                    switch (item.ModificationType)
                    {
                        case ModificationType.Added:
                            AddedParts.Add(CreateRelatedBomComparisonPartViewModel(item, refreshCurrentBomChanges));
                            // An item with null Instances adds nothing to the count but still
                            // appears in the list.
                            AddedPartsCount += item.Instances?.Count ?? 0;
                            break;
                        case ModificationType.Updated:
                            ChangedParts.Add(CreateRelatedBomComparisonPartViewModel(item, refreshCurrentBomChanges));
                            ChangedPartsCount += item.Instances?.Count ?? 0;
                            break;
                        case ModificationType.Removed:
                            RemovedParts.Add(CreateRelatedBomComparisonPartViewModel(item, refreshCurrentBomChanges));
                            RemovedPartsCount += item.Instances?.Count ?? 0;
                            break;
                    }
                }
            }
        }

        private bool ShouldBeDisplayed(IItem item)
        {
            // Added and removed items always show. An updated item shows only if one of its
            // updated parameter keys is not in ParametersExcludedFromDisplaying, or if one of its
            // alternates was added or removed. So an item whose only update is ItemGUID, with no
            // such alternates, is hidden. Null Updates or Alternates count as no match.
            return item.IsAdded() || item.IsRemoved() 
                                  || item.IsUpdated() && ((item.Updates?.Any(update => !RelatedBomHelper.ParametersExcludedFromDisplaying.Contains(update.Key)) ?? false)
                                                          || (item.Alternates?.Any(alternative => alternative.IsAdded() || alternative.IsRemoved()) ?? false));
        }

        private void SetSelectedItems(IEnumerable<IActiveBomCatalogItem> bomCatalogItems, bool isSelected, RelatedBomComparisonPartViewModel sender)
        {
            // The sender keeps its state, and every other part in the three lists is deselected.
            // Only then is the outer callback invoked, which may be null.
            ClearSelection(AddedParts, sender);
            ClearSelection(ChangedParts, sender);
            ClearSelection(RemovedParts, sender);
            setSelectedItems?.Invoke(bomCatalogItems, isSelected);
        }

        private void ClearSelection(List<RelatedBomComparisonPartViewModel> parts, RelatedBomComparisonPartViewModel excluded)
        {
            foreach (var part in parts)
            {
                if (!ReferenceEquals(part, excluded))
                {
                    part.IsSelected = false;
                }
            }
        }

        /// <summary>
        /// The constructor does not call this, so parts hold only comparison data until it runs.
        /// </summary>
        public void InitFromHealthItems()
        {
            foreach (var part in AddedParts)
            {
                part.InitFromHealthItem();
            }
            foreach (var part in ChangedParts)
            {
                part.InitFromHealthItem();
            }
            foreach (var part in RemovedParts)
            {
                part.InitFromHealthItem();
            }
        }
    }
}
