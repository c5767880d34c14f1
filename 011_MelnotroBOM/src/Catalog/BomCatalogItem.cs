/*
 * Defines catalog items that take identity fields and parameters from a repository component,
 * write them into a parameter dictionary and pass all supply data work to a supply-info object
 * that the derived class creates lazily. Supplier updates go back through the owning catalog, with
 * the item wrapped in a one-element array. Each item gets a process-wide increasing Id, while
 * equality goes through a replaceable comparer keyed on unique ID and selected-parameters hash. A
 * list-backed collection finds items by Id, key or comparer, and a static class holds three
 * singleton comparers built on different keys.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.BOM.Schema;

#endregion

namespace Melnotro.BOM.Catalog
{
    /// <summary>
    /// Derived classes must implement GetSupplyInfoInstance; almost every supply-related member
    /// here reads SupplyInfo, so that object decides update state, part choices and manufacturer
    /// links.
    /// </summary>
    public abstract class BomCatalogItem : IBomCatalogItem, IImportable<Repository.IBomRepositoryComponent>, IExportable<Schema.IBomParameterDictionary>, ICopyable<IBomCatalogItem>
    {
        #region Constructors

        protected BomCatalogItem(IBomCatalog catalog)
        {
            this.catalog = catalog;
            // Wrapping the abstract factory call in a Lazy keeps it out of the constructor, so the
            // derived class's constructor has finished before GetSupplyInfoInstance runs on the
            // first SupplyInfo access.
            this.supplyInfo = new Lazy<IBomSupplyInfo>(()=> GetSupplyInfoInstance());
            // Ids come from a static counter, so they differ between all items in the process and
            // are never copied by Assign; Find(long) in the collection relies on this.
            this.objectId = GetNextObjectId();
            this.parameters = new ParameterList();
        }

        #endregion

        #region IBomCatalogItem Members

        public IBomCatalog Catalog
        {
            get { return catalog; }
        }

        public virtual void RegisterForUpdate(Updaters.IBomSupplyInfoUpdaters updaters)
        {
            // Reading ManufacturerLinks forces the lazy supply info to be created; an item without
            // links is skipped here, the same test CanUpdate uses.
            if (ManufacturerLinks.Count > 0)
            {                
                updaters.ManufacturerLinkUpdater.RegisterForUpdate(SupplyInfo, null);
            }
        }

        public void UpdateSupplierData()
        {
            // The catalog's batch update is reused for a single item by passing a one-element
            // array.
            Catalog.UpdateSupplierData(new BomCatalogItem[] { this });
        }

        public Task UpdateSupplierDataAsync()
        {
            return UpdateSupplierDataAsync(CancellationToken.None);
        }

        public Task UpdateSupplierDataAsync(CancellationToken cancellationToken)
        {
            return Catalog.UpdateSupplierDataAsync(new BomCatalogItem[] { this }, cancellationToken);
        }

        public virtual string UniqueId
        {
            get { return uniqueId; }
            set { uniqueId = value; }
        }

        public virtual string DesignItemId { get; set; }

        /// <summary>
        /// Reads the backing field directly, so a derived override of UniqueId changes UniqueIdFull
        /// and equality but not this value.
        /// </summary>
        public string UniqueIdOnly
        {
            get { return uniqueId; }
        }

        public virtual string UniqueIdFull
        {
            get { return UniqueId; }
        }

        public virtual string ItemSource { get; set; }

        public virtual string Description { get; set; }

        public string Comment { get; set; }

        public string SelectedParametersHash { get; set; }

        public virtual void ImportFrom(Repository.IBomRepositoryComponent component)
        {
            UniqueId = component.GetCatalogItemUniqueId();
            ItemSource = component.LibraryIdentifier;
            DesignItemId = component.DesignItemId;
            Description = component.Description;
            Comment = component.Comment;
            // The hash is computed with the catalog's check-parameter names, the same way the
            // collection's Find(component) computes it, so an item imported from a component can
            // later be found by that component.
            SelectedParametersHash = component.GetSelectedParametersHash(Catalog.GroupParameters.CheckParameterNames);            

            // The supply info imports from the same component, which also creates it if it did not
            // exist yet.
            ExportImportHelper.AsImportable<Repository.IBomRepositoryComponent>(SupplyInfo).ImportFrom(component);

            // Existing entries are not cleared first, so importing twice into one item adds the
            // component's parameters again.
            foreach (var parameter in component.Parameters)
            {
                parameters.Add(parameter.Name, parameter.Value);
            }
        }

        /// <summary>
        /// The parameter named parameters hides the item's own parameters field, so every write
        /// here goes to the caller's dictionary and the item's parameter list is not exported.
        /// </summary>
        public virtual void ExportTo(Schema.IBomParameterDictionary parameters)
        {
            parameters.SetParameter("SourceLibraryName", ItemSource);
            // DesignItemId is written under two keys, LibRef and DesignItemId, with the same
            // value.
            parameters.SetParameter("LibRef", DesignItemId);
            parameters.SetParameter("DesignItemId", DesignItemId);
            parameters.SetParameter("Description", Description);
            parameters.SetParameter("Comment", Comment);
            ExportImportHelper.AsExportable<Schema.IBomParameterDictionary>(SupplyInfo).ExportTo(parameters);
        }

        public IBomSupplyInfo SupplyInfo
        {
            get { return supplyInfo.Value; }
        }

        public IBomPartChoiceCollection PartChoices
        {
            get { return SupplyInfo.PartChoices; }
        }

        public bool LinkedToVault
        {
            get { return SupplyInfo.LinkedToVault; }
        }

        /// <summary>
        /// True only when at least one manufacturer link exists, matching the guard in
        /// RegisterForUpdate.
        /// </summary>
        public virtual bool CanUpdate
        {
            get { return ManufacturerLinks.Count > 0; }
        }

        public bool IsUpdated
        {
            get { return SupplyInfo.IsUpdated; }
        }

        public IAggregateResult UpdateResult
        {
            get { return SupplyInfo.UpdateResult; }
        }

        public List<IBomManufacturerLink> ManufacturerLinks
        {
            get { return SupplyInfo.ManufacturerLinks; }
        }

        /// <summary>
        /// Base items are never alternates and have no parent; the default comparer depends on
        /// IsAlternateItem to stop alternates matching other items.
        /// </summary>
        public virtual bool IsAlternateItem
        {
            get { return false; }
        }

        public virtual IBomCatalogItem Parent
        {
            get { return null;  }
        }

        public IList<IBomCatalogItem> AlternateItems
        {
            get { return alternateItems; }
        }

        public IParameterList Parameters
        {
            get { return parameters; }
        }

        public long Id
        {
            get { return objectId; }
        }

        /// <summary>
        /// Copies identity fields, the supply info and the alternates, but leaves Id and Parameters
        /// untouched; UniqueId goes through the virtual setter, so overrides apply.
        /// </summary>
        public virtual void Assign(IBomCatalogItem other)
        {
            UniqueId = other.UniqueId;
            DesignItemId = other.DesignItemId;
            ItemSource = other.ItemSource;
            Description = other.Description;
            Comment = other.Comment;
            SelectedParametersHash = other.SelectedParametersHash;
            CopyableHelper.AsCopyable<IBomSupplyInfo>(SupplyInfo).Assign(other.SupplyInfo); 
            AssignAlternateItems(other);
        }

        protected virtual void AssignAlternateItems(IBomCatalogItem other)
        {
            // Alternates are rebuilt by the catalog factory with this item as parent, so the
            // copies belong to this item and not to the source.
            AlternateItems.Assign(other.AlternateItems.Select(item => Catalog.Factory.CreateAlternateItem(this, item)));
        }

        #endregion

        #region ICopyable Members

        public void CopyFrom(IBomCatalogItem source)
        {
            Assign(source);
        }

        public void CopyTo(IBomCatalogItem destination)
        {
            // Direction is reversed from CopyFrom: the destination is made copyable and assigns
            // from this item.
            CopyableHelper.AsCopyable<IBomCatalogItem>(destination).Assign(this);
        }

        #endregion

        #region IEquatable Members

        bool IEquatable<IBomCatalogItem>.Equals(IBomCatalogItem other)
        {
            return EqualityComparer.Equals(this, other);
        }

        public override bool Equals(object other)
        {
            return EqualityComparer.Equals(this, other as IBomCatalogItem);
        }

        public override int GetHashCode()
        {
            return EqualityComparer.GetHashCode(this);
        }

        /// <summary>
        /// Overriding this one property changes Equals and GetHashCode together, which keeps them
        /// consistent for hashing collections.
        /// </summary>
        protected virtual IEqualityComparer<IBomCatalogItem> EqualityComparer
        {
            get { return BomCatalogItemEqualityComparer.Default; }
        }

        #endregion

        #region Protected Members

        protected abstract IBomSupplyInfo GetSupplyInfoInstance();


        #endregion

        #region Private Methods

        private static long GetNextObjectId()
        {
            // Interlocked makes concurrent constructors get distinct values; the first Id handed
            // out is 1, since the counter starts at 0.
            return Interlocked.Increment(ref objectIdCounter);
        }

        #endregion

        #region Private Member Variables

        private readonly IBomCatalog catalog;
        private readonly Lazy<IBomSupplyInfo> supplyInfo;
        private string uniqueId;
        private readonly List<IBomCatalogItem> alternateItems = new List<IBomCatalogItem>();
        private readonly long objectId;
        private readonly ParameterList parameters;

        private static long objectIdCounter;

        #endregion
    }

    /// <summary>
    /// A plain list in insertion order; duplicates are allowed and each Find returns the first
    /// match or null.
    /// </summary>
    internal sealed class BomCatalogItemCollection : IBomCatalogItemCollection
    {
        private readonly IBomCatalog catalog;

        public BomCatalogItemCollection(IBomCatalog catalog)
        {
            this.catalog = catalog;
        }

        #region ICollection Members

        public int Count
        {
            get { return this.items.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public void Add(IBomCatalogItem item)
        {
            this.items.Add(item);
        }

        public void Clear()
        {
            this.items.Clear();
        }

        public bool Contains(IBomCatalogItem item)
        {
            // Contains, Remove and Find(IBomCatalogItem) rely on the items' own Equals, which for
            // BomCatalogItem uses the default comparer, so a different instance with the same key
            // counts as present.
            return this.items.Contains(item);
        }

        public void CopyTo(IBomCatalogItem[] array, int arrayIndex)
        {
            this.items.CopyTo(array, arrayIndex);
        }

        public bool Remove(IBomCatalogItem item)
        {
            return this.items.Remove(item);
        }

        #endregion

        #region IEnumerable<IBomCatalogItem> Members

        public IEnumerator<IBomCatalogItem> GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        #endregion

        #region IBomCatalogItemCollection Members

        public IBomCatalogItem Find(long id)
        {
            return this.items.FirstOrDefault(item => item.Id == id);
        }

        public IBomCatalogItem Find(string uniqueId)
        {
            // String == is ordinal and case-sensitive, unlike the default comparer's
            // case-insensitive UniqueId match, so "ab" does not find an item stored as "AB" here.
            return this.items.FirstOrDefault(item => item.UniqueId == uniqueId);
        }

        public IBomCatalogItem Find(string uniqueId, string selectedParametersHash)
        {
            return this.items.FirstOrDefault(item => item.UniqueId == uniqueId && item.SelectedParametersHash == selectedParametersHash);
        }

        public IBomCatalogItem Find(Repository.IBomRepositoryComponent component)
        {
            // Builds the same key as ImportFrom, unique ID plus hash over the catalog's
            // check-parameter names.
            var uniqueId = component.GetCatalogItemUniqueId();
            var selectedParametersHash = component.GetSelectedParametersHash(catalog.GroupParameters.CheckParameterNames);
            return Find(uniqueId, selectedParametersHash);
        }

        public IBomCatalogItem Find(IBomCatalogItem item)
        {
            // Returns the stored instance that compares equal, which may be a different object
            // from the argument.
            var itemIndex = items.IndexOf(item);
            return (itemIndex >= 0) ? items[itemIndex] : null;
        }

        public IBomCatalogItem Find(IBomCatalogItem item, IEqualityComparer<IBomCatalogItem> comparer)
        {
            return this.items.FirstOrDefault(i => comparer.Equals(i, item));
        }

        public IEnumerable<IBomCatalogItem> FindAll(IBomCatalogItem item)
        {
            // FindAll on a list builds a new list at once, so later changes to the collection do
            // not change the result.
            return items.FindAll(i => i.Equals(item));
        }

        public IEnumerable<IBomCatalogItem> FindAll(IBomCatalogItem item, IEqualityComparer<IBomCatalogItem> comparer)
        {
            return items.FindAll(i => comparer.Equals(i, item));
        }

        #endregion

        #region Private Member Variables

        private readonly List<IBomCatalogItem> items = new List<IBomCatalogItem>();

        #endregion
    }

    public static class BomCatalogItemEqualityComparer
    {        
        private class DefaultEqualityComparer : IEqualityComparer<IBomCatalogItem>
        {
            public bool Equals(IBomCatalogItem x, IBomCatalogItem y)
            {
                if (x == y)
                {
                    return true;
                }
                else if (x == null || y == null)
                {
                    return false;
                }
                else if (x.IsAlternateItem || y.IsAlternateItem)
                {
                    return false;
                }
                else if (!string.Equals(x.UniqueId, y.UniqueId, StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }
                else if (x.SelectedParametersHash != y.SelectedParametersHash)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }

            public int GetHashCode(IBomCatalogItem obj)
            {
                if (obj == null)
                {
                    return 0;
                }
                else
                {
                    // UniqueId is uppercased before hashing so "ab" and "AB" hash alike, in step
                    // with the case-insensitive comparison; the two hashes are combined with XOR.
                    return ((obj.UniqueId != null) ? obj.UniqueId.ToUpper().GetHashCode() : 0) ^
                           ((obj.SelectedParametersHash != null) ? obj.SelectedParametersHash.GetHashCode() : 0);
                }
            }
        }

        private class LibraryReferenceEqualityComparer : IEqualityComparer<IBomCatalogItem>
        {
            public bool Equals(IBomCatalogItem x, IBomCatalogItem y)
            {
                if (x == y)
                {
                    return true;
                }
                else if (x == null || y == null)
                {
                    return false;
                }
                else if (x.ItemSource != y.ItemSource)
                {
                    return false;
                }
                else if (x.DesignItemId != y.DesignItemId)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }

            public int GetHashCode(IBomCatalogItem obj)
            {
                if (obj == null)
                {
                    return 0;
                }
                else
                {
                    return ((obj.ItemSource != null) ? obj.ItemSource.GetHashCode() : 0) ^
                           ((obj.DesignItemId != null) ? obj.DesignItemId.GetHashCode() : 0);
                }
            }
        }

        private class DesignItemIdEqualityComparer : IEqualityComparer<IBomCatalogItem>
        {
            public bool Equals(IBomCatalogItem x, IBomCatalogItem y)
            {
                if (x == y)
                {
                    return true;
                }
                else if (x == null || y == null)
                {
                    return false;
                }                
                else if (x.DesignItemId != y.DesignItemId)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }

            public int GetHashCode(IBomCatalogItem obj)
            {
                if (obj == null)
                {
                    return 0;
                }
                else
                {
                    return (obj.DesignItemId != null) ? obj.DesignItemId.GetHashCode() : 0;
                }
            }
        }

        /// <summary>
        /// Each comparer is built once on first use and the same instance is shared afterwards.
        /// </summary>
        private static readonly Lazy<IEqualityComparer<IBomCatalogItem>> defaultComparer = new (() => new DefaultEqualityComparer());
        public static IEqualityComparer<IBomCatalogItem> Default => defaultComparer.Value;

        private static readonly Lazy<IEqualityComparer<IBomCatalogItem>> libraryReferenceComparer = new(() => new LibraryReferenceEqualityComparer());
        public static IEqualityComparer<IBomCatalogItem> LibraryReference => libraryReferenceComparer.Value;

        /// <summary>
        /// A comparer that compares components based on their DesignItemId. If DesignItemId is the same, but SourceLibrary is different, it's considered the same component.
        /// </summary>
        private static readonly Lazy<IEqualityComparer<IBomCatalogItem>> designItemIdComparer = new(() => new DesignItemIdEqualityComparer());
        public static IEqualityComparer<IBomCatalogItem> DesignItemId => designItemIdComparer.Value;
    }
}
