using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Melnotro.BOM;
using Melnotro.BOM.Catalog;
using Melnotro.BOM.Repository;
using IBomCatalogItem = Melnotro.BOM.Catalog.IBomCatalogItem;
using IBomCatalogItemCollection = Melnotro.BOM.Catalog.IBomCatalogItemCollection;

namespace Melnotro.ActiveBOM.Catalog
{
    /// <summary>
    /// A collection of ActiveBom catalog item objects.
    /// </summary>
    internal sealed class ActiveBomCatalogItemCollection : IActiveBomCatalogItemCollection, IBomCatalogItemCollection
    {
        readonly IActiveBomCatalog catalog;
        readonly List<IActiveBomCatalogItem> items = new List<IActiveBomCatalogItem>();


        /// <summary>
        /// Gets the number of elements contained in the collection.
        /// </summary>
        public int Count => this.items.Count;

        /// <summary>
        /// Gets a value that indicates whether the collection is read-only.
        /// </summary>
        public bool IsReadOnly => false;


        /// <summary>
        /// Initializes a new instance of the ActiveBomCatalogItemCollection class for the specified catalog.
        /// </summary>
        public ActiveBomCatalogItemCollection(IActiveBomCatalog catalog)
        {
            this.catalog = catalog;
        }


        /// <summary>
        /// Removes all items from this collection.
        /// </summary>
        public void Clear() => this.items.Clear();


        /// <summary>
        /// Adds an item to this collection.
        /// </summary>
        void ICollection<IActiveBomCatalogItem>.Add(IActiveBomCatalogItem item) => this.items.Add(item);

        /// <summary>
        /// Determines whether this collection contains a specific item.
        /// </summary>
        bool ICollection<IActiveBomCatalogItem>.Contains(IActiveBomCatalogItem item) => this.items.Contains(item);

        /// <summary>
        /// Copies the items of this collection to an <see cref="Array"/>, starting at the specified index of the
        /// target.
        /// </summary>
        void ICollection<IActiveBomCatalogItem>.CopyTo(IActiveBomCatalogItem[] array, int arrayIndex) =>
            this.items.CopyTo(array, arrayIndex);

        /// <summary>
        /// Removes the first occurrence of a specific item from this collection.
        /// </summary>
        bool ICollection<IActiveBomCatalogItem>.Remove(IActiveBomCatalogItem item) => this.items.Remove(item);

        /// <inheritdoc />
        IEnumerator IEnumerable.GetEnumerator() => this.items.GetEnumerator();

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        IEnumerator<IActiveBomCatalogItem> IEnumerable<IActiveBomCatalogItem>.GetEnumerator() =>
            this.items.GetEnumerator();


        /// <summary>
        /// Adds an item to this collection.
        /// </summary>
        void ICollection<IBomCatalogItem>.Add(IBomCatalogItem item) => this.items.Add((IActiveBomCatalogItem)item);

        /// <summary>
        /// Determines whether this collection contains a specific item.
        /// </summary>
        bool ICollection<IBomCatalogItem>.Contains(IBomCatalogItem item) => this.items.Contains((IActiveBomCatalogItem)item);

        /// <summary>
        /// Copies the items of this collection to an <see cref="Array"/>, starting at the specified index of the
        /// target.
        /// </summary>
        void ICollection<IBomCatalogItem>.CopyTo(IBomCatalogItem[] array, int arrayIndex) =>
            this.items.ConvertAll(item => (IBomCatalogItem)item).CopyTo(array, arrayIndex);

        /// <summary>
        /// Removes the first occurrence of a specific item from this collection.
        /// </summary>
        bool ICollection<IBomCatalogItem>.Remove(IBomCatalogItem item) => this.items.Remove((IActiveBomCatalogItem)item);

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        IEnumerator<IBomCatalogItem> IEnumerable<IBomCatalogItem>.GetEnumerator() => this.items.GetEnumerator();


        /// <summary>
        /// Finds a specific item in this collection by the given values.
        /// </summary>
        public IActiveBomCatalogItem? Find(long id) => this.items.FirstOrDefault(item => item.Id == id);

        /// <summary>
        /// Finds a specific item in this collection by the given values.
        /// </summary>
        public IActiveBomCatalogItem? Find(string uniqueId) => this.items.FirstOrDefault(item => item.UniqueId == uniqueId);

        /// <summary>
        /// Finds a specific item in this collection by the given values.
        /// </summary>
        public IActiveBomCatalogItem? Find(string uniqueId, BomItemType itemType) => this.items.FirstOrDefault(item => (item.ItemType == itemType) && (item.UniqueId == uniqueId));

        /// <summary>
        /// Finds a specific item in this collection by the given values.
        /// </summary>
        public IActiveBomCatalogItem? Find(string uniqueId, string selectedParametersHash) => this.items.FirstOrDefault(item => (item.UniqueId == uniqueId) && (item.SelectedParametersHash == selectedParametersHash));

        /// <summary>
        /// Finds a specific item in this collection by the given values.
        /// </summary>
        public IActiveBomCatalogItem? Find(IBomRepositoryComponent component)
        {
            var itemUniqueId = component.GetCatalogItemUniqueId();
            // The hash covers only the parameter names the catalog's group parameters mark for
            // checking, so two components differing in other parameters still map to the same
            // item.
            var selectedParametersHash = component.GetSelectedParametersHash(catalog.GroupParameters.CheckParameterNames);
            var componentUniqueId = component.UniqueId;
            // A component without its own unique id cannot be matched against alternatives, so it
            // falls back to a plain lookup by catalog item id and parameter hash.
            if (string.IsNullOrWhiteSpace(componentUniqueId))
            {
                return Find(itemUniqueId, selectedParametersHash);
            }

            // Matches on UniqueIdOnly rather than UniqueId, so the item's base id is compared
            // regardless of any type or alternative suffix the full id may carry.
            bool matchItem(IActiveBomCatalogItem item) => item.UniqueIdOnly == itemUniqueId && item.SelectedParametersHash == selectedParametersHash;

            // First pass prefers a variant-alternatives item, or an alternatives item that already
            // lists this component's unique id.
            var matchingItem = this.items.FirstOrDefault(item =>
            {
                if (!matchItem(item))
                {
                    return false;
                }

                // Items of any other type never match here, even when id and hash agree.
                return item.ItemType == BomItemType.VariantAlternatives ||
                       (item.ItemType == BomItemType.Alternatives && item.AlternativeUniqueIds.Contains(componentUniqueId));
            });
            // Second pass accepts an alternatives item with an empty alternative list as a
            // catch-all; one that lists other components is still rejected.
            if (matchingItem is null)
            {
                matchingItem = this.items.FirstOrDefault(item =>
                {
                    return matchItem(item) && (item.ItemType == BomItemType.VariantAlternatives || (item.ItemType == BomItemType.Alternatives && item.AlternativeUniqueIds.Count == 0));
                });
            }

            // A plain item whose id and hash agree is accepted last.
            matchingItem ??= this.items.FirstOrDefault(item => matchItem(item) && item.ItemType != BomItemType.Alternatives && item.ItemType != BomItemType.VariantAlternatives);

            // Null when no pass finds a match; callers must treat that as a missing catalog
            // item.
            return matchingItem;
        }

        /// <summary>
        /// Finds a specific item in this collection and returns it.
        /// </summary>
        public IActiveBomCatalogItem? Find(IActiveBomCatalogItem item)
        {
            // Returns the stored element that Equals the argument, which may be a different object
            // than the one passed in.
            int index = this.items.IndexOf(item);
            return (index < 0) ? null : this.items[index];
        }

        /// <summary>
        /// Finds a specific item in this collection by the given values.
        /// </summary>
        public IActiveBomCatalogItem? Find(IActiveBomCatalogItem item, IEqualityComparer<IActiveBomCatalogItem> comparer) =>
            this.items.FirstOrDefault(i => comparer.Equals(i, item));

        /// <summary>
        /// Finds a specific item in this collection by the given test conditions.
        /// </summary>
        public IActiveBomCatalogItem? Find(Func<IActiveBomCatalogItem, bool> predicate) =>
            this.items.FirstOrDefault(predicate);

        /// <summary>
        /// Finds all items in this collection that match the given item.
        /// </summary>
        public IEnumerable<IActiveBomCatalogItem> FindAll(IActiveBomCatalogItem item) => this.items.FindAll(i => i.Equals(item));

        /// <summary>
        /// Finds all items in this collection that match the given item.
        /// </summary>
        public IEnumerable<IActiveBomCatalogItem> FindAll(IActiveBomCatalogItem item, IEqualityComparer<IActiveBomCatalogItem> comparer) =>
            this.items.FindAll(i => comparer.Equals(i, item));


        /// <summary>
        /// The explicit base-interface lookups below forward to the typed overloads; the casts
        /// throw if a non-ActiveBom item is passed.
        /// </summary>
        IBomCatalogItem IBomCatalogItemCollection.Find(string uniqueId) => Find(uniqueId);

        IBomCatalogItem IBomCatalogItemCollection.Find(long id) => Find(id);

        IBomCatalogItem IBomCatalogItemCollection.Find(string uniqueId, string selectedParametersHash) => Find(uniqueId, selectedParametersHash);

        IBomCatalogItem IBomCatalogItemCollection.Find(IBomRepositoryComponent component) => Find(component);

        IBomCatalogItem IBomCatalogItemCollection.Find(IBomCatalogItem item) => Find((IActiveBomCatalogItem)item);

        IBomCatalogItem IBomCatalogItemCollection.Find(IBomCatalogItem item, IEqualityComparer<IBomCatalogItem> comparer) => Find((IActiveBomCatalogItem)item, comparer);

        IEnumerable<IBomCatalogItem> IBomCatalogItemCollection.FindAll(IBomCatalogItem item) => FindAll((IActiveBomCatalogItem)item);

        IEnumerable<IBomCatalogItem> IBomCatalogItemCollection.FindAll(IBomCatalogItem item, IEqualityComparer<IBomCatalogItem> comparer) => FindAll((IActiveBomCatalogItem)item, comparer);


        /// <summary>
        /// Assigns (copies) all the properties from the source.
        /// </summary>
        public void Assign(IActiveBomCatalogItemCollection other)
        {
            // Clearing first means items already here are dropped, not merged; passing this
            // collection as its own source would leave it empty.
            this.items.Clear();

            foreach (var item in (IEnumerable<IActiveBomCatalogItem>)other)
            {
                // Each item is rebuilt through the factory against this collection's catalog, so
                // copies belong to this catalog rather than sharing the source's objects.
                var newItem = this.catalog.Factory.CreateItem(this.catalog, item);
                // A null from the factory means the item is skipped, so the result may hold fewer
                // items than the source.
                if (newItem != null)
                {
                    this.items.Add(newItem);
                }
            }
        }

        /// <summary>
        /// Copies the state of the source and assigns it to `this`.
        /// </summary>
        public void CopyFrom(IActiveBomCatalogItemCollection source)
        {
            Assign(source);
        }

        /// <summary>
        /// Copies the state of `this` to the destination.
        /// </summary>
        public void CopyTo(IActiveBomCatalogItemCollection destination)
        {
            // The copy runs through the destination's own Assign, which clears it before adding.
            destination.AsCopyable().Assign(this);
        }
    }
}
