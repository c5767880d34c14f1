/*
 * Builds bill-of-materials data objects from a tree of CAD entities and serializes them to JSON
 * with Newtonsoft.Json. GetJSON(EBOMType) calls GetBoMObject, which clears the per-run collections
 * and walks the root entities through GetEmbeddedItems, GetEmbeddedItemsRecursive and
 * FillEmbeddedItemsCollection, multiplying instance quantities down the tree. During that walk it
 * collects catalog copies of items, thumbnail and file references, and category property values
 * into shared instance state. GetInventoryDocuments then splits the catalog items into one
 * inventory document per mapped catalog. GetBoMObject must run before BoMStructure,
 * CatalogStructure, BoMDocuments or BoMReferences are read, and each call replaces the previous
 * results.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using SelsaRix.InternalLogger;
using SelsaRix.Serializer.Model;
using SelsaRix.ConfigurationStore.Models;
using SelsaRix.ConfigurationStore.Enums;

namespace SelsaRix.Serializer
{
    /// <summary>
    /// This class implements BOMSerializer which generates data object and JSON
    /// of structure of ICADEntity for injecting into SelsaRix server database
    /// </summary>
    public class BOMSerializer
    {
        /// <summary>
        /// Maps a name from Context.GetName to that entity's category property, or to null when no
        /// property matched; filled by GetProperties only when CategoryProperty is configured, and
        /// looked up by item name in GetInventoryDocuments.
        /// </summary>
        private readonly Dictionary<string, CADProperty> _categoryPropertyTable;
        /// <summary>
        /// Catalog ids from the constructor's delegate, fetched on first use only; null when no
        /// delegate was given, which makes CatalogExist accept every id.
        /// </summary>
        private readonly Lazy<IEnumerable<string>> _catalogs;
        /// <summary>
        /// Set by GetBoMObject before traversal: true for the two inventory BOM types, false
        /// otherwise, and passed to Context.GetBoMProperties on every property build.
        /// </summary>
        protected bool _catalogOrSaveItemContext = false;
        /// <summary>
        /// Every item newly created during traversal, at all levels; items that only raised an
        /// existing sibling's quantity are not added again.
        /// </summary>
        protected List<BoMDocumentItem> _bomMDocuments;
        /// <summary>
        /// Flat catalog copies of items built during non-inventory runs, level 0 and without
        /// children; GetInventoryDocuments later distributes them into inventory documents.
        /// </summary>
        protected List<BoMDocumentItem> _catalogsBoMDocumentItems;
        public event System.Action OnIdle;
        public event Action<string> OnStateChanged;

        /// <summary>
        /// Returns true when no catalog source exists; otherwise does a linear, case-sensitive
        /// search of the lazily loaded ids, which triggers the delegate on the first call.
        /// </summary>
        private bool CatalogExist(string id)
        {
            if (_catalogs == null)
            {
                return true;
            }

            var catalog = _catalogs.Value.FirstOrDefault(c => c.Equals(id));

            return catalog != null;
        }

        /// <summary>
        /// String comparer that ignores case using the invariant culture; used for catalog keys so
        /// property values match catalogs regardless of letter case.
        /// </summary>
        private class CaseInsensetiveComparer : IEqualityComparer<string>
        {
            public bool Equals(string x, string y)
            {
                if (ReferenceEquals(x, y))
                {
                    return true;
                }
                if (x == null
                    || y == null)
                {
                    return false;
                }

                return x.Equals(y, StringComparison.InvariantCultureIgnoreCase);

            }

            public int GetHashCode(string obj) => obj.ToLower().GetHashCode();
        }

        /// <summary>
        /// Treats two mapping rows as equal when their first element matches, so Distinct keeps
        /// only the first row for each key value; the other elements of the row do not affect
        /// equality.
        /// </summary>
        private class PropertyMappingComparer : IEqualityComparer<List<string>>
        {
            public bool Equals(List<string> x, List<string> y)
            {
                if (ReferenceEquals(x, y))
                {
                    return true;
                }

                if (x == null
                    || y == null)
                {
                    return false;
                }

                return x[0] == y[0];
            }

            /// <summary>
            /// Hashes on the first element only, consistent with Equals; a null row hashes to 0.
            /// </summary>
            public int GetHashCode(List<string> obj) => obj?[0].GetHashCode() ?? 0;
        }


        /// <summary>
        /// Raised at the start of most methods and once per child during traversal, so a subscriber
        /// runs many times in one build.
        /// </summary>
        protected void Idle()
        {
            OnIdle?.Invoke();
        }

        public string State { get; private set; }
        /// <summary>
        /// Stores the state and raises OnStateChanged; traversal passes the name of the entity
        /// currently being expanded.
        /// </summary>
        protected void ChangeState(string state)
        {
            State = state;
            if (OnStateChanged != null)
                OnStateChanged(State);
        }

        public SerializerContext Context { get; private set; }
        public IEnumerable<ICADEntity> Entities { get; private set; }
        public string SourceProductName { get; protected set; }

        public BoMStructure BoMStructure { get; protected set; }

        public IEnumerable<BoMDocumentItem> BoMDocuments => _bomMDocuments;
        public BoMStructure CatalogStructure { get; protected set; }
        public ConcurrentDictionary<string, List<BoMReferences>> BoMReferences { get; protected set; }
        /// <summary>
        /// Both entities and context are required: each is logged and then thrown as
        /// ArgumentNullException. The catalog delegate is only wrapped here, not called.
        /// </summary>
        public BOMSerializer(IEnumerable<ICADEntity> entities, SerializerContext context, Func<IEnumerable<string>> getCatalogs = null)
        {
            if (entities == null)
            {
                var ex = new ArgumentNullException("Null cannot be serialized.");
                Log.Error(ex, "BOMSerializer. ctor(). Entity can not be NULL.");
                throw ex;
            }

            if (context == null)
            {
                var ex = new ArgumentNullException("context cannot be null.");
                Log.Error(ex, "BOMSerializer. ctor(). context cannot be null");
                throw ex;
            }

            Entities = entities;
            Context = context;

            _categoryPropertyTable = new Dictionary<string, CADProperty>();

            if (getCatalogs != null)
            {
                _catalogs = new Lazy<IEnumerable<string>>(getCatalogs);
            }
        }


        /// <summary>
        /// Serializes document to JSON format
        /// </summary>
        /// <returns>JSON structure of document as string</returns>
        public string GetJSON(BoMStructure boMStructure)
        {
            // Returns an empty string for a null or empty structure; an empty structure also logs
            // a warning. A serialization failure is logged and rethrown.
            Idle();

            string strJSON = string.Empty;

            if (boMStructure == null)
            {
                Log.Debug("BOMSerializer. GetJSON(). Finish. DataObjec is NULL. JSON:'{0}'", strJSON);
                return strJSON;
            }

            if (boMStructure.IsEmpty())
            {
                Log.Warn("There is no parts found in document. Please check that you have at least one unsuppressed part in your model.");
                return string.Empty;
            }

            try
            {
                strJSON = JsonConvert.SerializeObject(boMStructure);
                Log.Trace("BOMSerializer. GetJSON(). Finish. JSON:'{0}'", strJSON);
                return strJSON;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "BOMSerializer. GetJSON(). Cannot serialize document");
                throw;
            }
        }

        /// <summary>
        /// Runs a full GetBoMObject build, then serializes CatalogStructure for the two inventory
        /// types and BoMStructure for all other types.
        /// </summary>
        public string GetJSON(EBOMType bomType)
        {
            Idle();
            Log.Trace("BOMSerializer. GetJSON(). Start. bomType:'{0}'", bomType);
            
            string strJSON = string.Empty;

            if (Entities == null)
            {
                Log.Debug("BOMSerializer. GetJSON(). Finish. Entity is NULL. JSON:'{0}'", strJSON);
                return strJSON;
            }

            // Fill BoMStructure object 
            if (EBOMType.EBOM_Inventory == bomType || EBOMType.EBOM_InventoryDocument == bomType)
            {
                var o = GetBoMObject(bomType).CatalogStructure;
                return GetJSON(o);
            }
            else
            {
                var o = GetBoMObject(bomType).BoMStructure;
                return GetJSON(o);
            }
        }

        /// <summary>
        /// Resets the document list, reference map and catalog item list, then fills one of three
        /// shapes by BOM type; returns this so the caller can read the structures.
        /// </summary>
        public virtual BOMSerializer GetBoMObject(EBOMType bomType)
        {
            Idle();

            Log.Trace("BOMSerializer. TransformDocumentToJsonDataObject(). Start");

            _bomMDocuments = new List<BoMDocumentItem>();
            BoMReferences = new ConcurrentDictionary<string, List<BoMReferences>>();
            _catalogsBoMDocumentItems = new List<BoMDocumentItem>();

            Log.Trace("BOMSerializer. TransformDocumentToJsonDataObject(). BoMStructure initialized.");

            if (EBOMType.EBOM_InventoryDocument == bomType)
            {
                // InventoryDocument: each root entity becomes one inventory document, all merged
                // into the configured catalog id (null when Configuration is null).
                _catalogOrSaveItemContext = true;

                CatalogStructure = new BoMStructure();
                CatalogStructure.inventorydocument = GetEmbeddedItems(bomType, Entities);
                foreach (var inventorydocument in CatalogStructure.inventorydocument)
                {
                    inventorydocument.mergeDocumentId = Context.Configuration?.SelsaRixCatalog.Value;
                }
            }
            else if (EBOMType.EBOM_Inventory == bomType)
            {
                _catalogOrSaveItemContext = true;

                // Inventory: only the first root document is used, and its flat item list is split
                // across catalogs; First throws if no non-null root entity produced a document.
                var inventoryDocument = GetEmbeddedItems(bomType, Entities).First();
                var inventoryDocumentItems = inventoryDocument.items;

                CatalogStructure = new BoMStructure();
                CatalogStructure.inventorydocument = GetInventoryDocuments(inventoryDocument, inventoryDocumentItems).Values.ToList();
            }
            else
            {
                _catalogOrSaveItemContext = false;

                // All other types build the nested BOM tree. The first BOM document serves as the
                // template for the inventory documents built from the catalog copies gathered
                // during traversal.
                BoMStructure = new BoMStructure();
                BoMStructure.bomdocument = GetEmbeddedItems(bomType, Entities);
                var inventoryDocument = BoMStructure.bomdocument.FirstOrDefault();

                // For an EBOM whose configuration is Melnotro, the first entity is added as an
                // assembly at the head of the catalog items. Traversal flattens assemblies in an
                // EBOM, so this entity would otherwise be missing from the catalog.
                if (bomType == EBOMType.EBOM && Context.Configuration is ConfigurationModelMelnotro)
                {
                    // Only the first root entity is added here, typed as an assembly and given
                    // inventory-context properties, at index 0 ahead of the traversal copies.
                    var entity = Entities.First();
                    var newItem = Context.GetBoMDocumentItem(entity);
                    newItem.type = CADEntityType.Assembly.ToString();
                    newItem.properties = GetProperties(entity, EBOMType.EBOM_Inventory);

                    _catalogsBoMDocumentItems.Insert(0, newItem);
                }

                CatalogStructure = new BoMStructure();
                CatalogStructure.inventorydocument = GetInventoryDocuments(inventoryDocument, _catalogsBoMDocumentItems).Values.ToList();
            }

            if (string.IsNullOrEmpty(Context.Configuration?.SelsaRixCatalog.Value)) return this;

            if (CatalogStructure?.inventorydocument == null) return this;
            if (EBOMType.EBOM_Inventory == bomType) return this;

            Log.Trace("BOMSerializer. TransformDocumentToJsonDataObject(). Finish");

            return this;
        }

        /// <summary>
        /// Registers references once per part number; a later call with the same number is ignored,
        /// so the first parent and source ids win. The thumbnail, when present, comes first,
        /// followed by each non-null file reference.
        /// </summary>
        protected virtual void CollectBoMReferences(string partNumber, string parentId, string sourceId, ICADEntity curDocument)
        {
            // Check that partNumber item is not exist. Do not add duplicate.
            if (BoMReferences.ContainsKey(partNumber))
            {
                return;
            }

            var boMReferences = new List<BoMReferences>();

            var refData = curDocument.Thumbnail;
            if (refData != null)
            {
                boMReferences.Add(new BoMReferences(parentId, sourceId, refData));
            }

            var fileReferences = curDocument.FileReferences ?? Enumerable.Empty<CADFileReference>();
            foreach (var reference in fileReferences)
            {
                if (reference == null)
                    continue;
                boMReferences.Add(new BoMReferences(parentId, sourceId, reference));
            }


            BoMReferences.TryAdd(partNumber, boMReferences);
        }

        /// <summary>
        /// Returns the thumbnail's name, or null when there is none; any exception while reading it
        /// is logged as a warning and also yields null, so the item is still emitted.
        /// </summary>
        protected string GetThumbnailName(ICADEntity curDocument)
        {
            Idle();

            try
            {
                var refData = curDocument.Thumbnail;
                if (refData == null)
                {
                    Log.Trace("BOMSerializer. GetThumbnailName(). Element doesn't have thumbnail. file:'{0}'.", curDocument.FilePath);
                    return null;
                }


                Log.Debug("BOMSerializer. GetThumbnailName(). thumbnail:'{1}'. file:'{0}'.", curDocument.FilePath, refData.Name);
                return refData.Name;

            }
            catch (Exception ex)
            {
                Log.Warn(ex, "BOMSerializer. GetThumbnailName(). Thumbnail cannot be extracted. file:'{0}'.", curDocument.FilePath);
                return null;
            }
        }

        /// <summary>
        /// Gets a list of properties of current CAD document.
        /// </summary>
        /// <returns>Properties collection</returns>
        protected virtual List<BoMDocumentItemProperty> GetProperties
            (ICADEntity curDocument, EBOMType? bomType = null)
        {
            // The category lookup runs once per name; a miss stores null so the property scan is
            // not repeated. The returned list is null rather than empty when there are no
            // properties.
            Idle();

            Log.Trace("BOMSerializer. GetProperties(). Start. file:'{0}'", curDocument.FilePath);
            var name = Context.GetName(curDocument);
            if (!_categoryPropertyTable.ContainsKey(name))
            {
                string categoryProperty = Context.Configuration.CategoryProperty ?? string.Empty;
                if (!string.IsNullOrEmpty(categoryProperty))
                {
                    var cp = curDocument.Properties.FirstOrDefault(
                            p => p.Name.Equals(categoryProperty, StringComparison.InvariantCultureIgnoreCase));
                    _categoryPropertyTable.Add(name, cp);
                }
            }

            var properties = Context.GetBoMProperties(curDocument, bomType, _catalogOrSaveItemContext).ToList();
            Log.Debug("BOMSerializer. GetProperties(). Property collection initialized. property count:'{1}' file:'{0}'", curDocument.FilePath, properties.Count);

            return properties.Count == 0 ? null : properties;
        }

        protected float AddNewItemOrIncreaseQty(List<BoMDocumentItem> injectionItems, BoMDocumentItem item)
        {
            // Merges only within the given sibling list, by sourceId. Example: an existing item
            // with quantity 2 and a new one with 3 leave the existing item at 5, return 5, and do
            // not add the new item. A new item returns its own quantity.
            Idle();
            var existingItem = injectionItems.FirstOrDefault(i => i.sourceId.Equals(item.sourceId));
            if (existingItem != null)
            {
                existingItem.quantity += item.quantity;
                Log.Debug("BOMSerializer. AddOrIncreaseQty(). item:'{0}'. quantity was increased on '{1}' items", item.name, item.quantity);
            }
            else
            {
                injectionItems.Add(item);
                existingItem = item;

                Log.Debug("BOMSerializer. AddOrIncreaseQty(). item:'{0}'. was added to the collection. collection count:'{1}'"
                    , item.name, injectionItems.Count);
            }
            return existingItem.quantity;
        }

        /// <summary>
        /// Fills collection of embedded items of the sub-assembly or part.
        /// Creates new BoMDocumentItem item.
        /// </summary>
        /// <param name="curDocument">Current document.</param>
        /// <param name="injectionItems">Collection for filling</param>
        /// <param name="itemLevel">Level of the current document in tree structure.</param>
        protected virtual void FillEmbeddedItemsCollection(EBOMType bomType, ICADEntity curDocument, List<BoMDocumentItem> injectionItems, int itemLevel, float multiplier = 1)
        {
            // Items null means a leaf: the method returns before any quantity adjustment.
            Idle();
            Log.Trace("BOMSerializer. FillEmbeddedItemsCollection(). Start. itemLevel:'{0}' partName:'{1}'. file:'{2}'", itemLevel, curDocument.Name, curDocument.FilePath);
            ChangeState(curDocument.Name);

            var items = curDocument?.Items?.ToList();
            if (items == null)
            {
                return;
            }
            var curDocumentId = Context.GetSourceID(curDocument);
            for (var i = 0; i < items.Count; i++)
            {
                Idle();

                var cadEntityInstance = items[i];
                var itemDocument = cadEntityInstance.Entity;

                Log.Trace("BOMSerializer. FillEmbeddedItemsCollection(). Get childs of a document. itemLevel:'{0}' partName:'{1}'. type:'{2}'. file:'{3}'"
                            , itemLevel, itemDocument.Name, curDocument.Type, curDocument.FilePath);

                if (itemDocument.IsExcludedFromBOM)
                {
                    Log.Debug("BOMSerializer. FillEmbeddedItemsCollection(). Skip Element. itemLevel:'{0}' partName:'{1}'. reason:'{2}'. file:'{3}'"
                                , itemLevel, itemDocument.Name, itemDocument.BOMExcludReason, curDocument.FilePath);
                    continue;
                }

                // Accumulated quantity: an instance count of 3 inside a parent reached with
                // multiplier 2 gives 6.
                var curMultiplier = cadEntityInstance.Quantity * multiplier;

                // Virtual entities, and non-purchased assemblies in an EBOM, get no item of their
                // own: their children go into the same list at the same level, carrying the
                // accumulated multiplier.
                if (itemDocument.IsVirtual || (CADEntityType.Assembly == itemDocument.Type && bomType == EBOMType.EBOM && !itemDocument.IsPurchased))
                {
                    FillEmbeddedItemsCollection(bomType, itemDocument, injectionItems, itemLevel, curMultiplier);
                    continue;
                }

                // Create a new item
                var newItem = Context.GetBoMDocumentItem(itemDocument);
                newItem.itemLevel = itemLevel;
                newItem.quantity = curMultiplier;

                float aggregatedQty = 0;
                Idle();
                aggregatedQty = AddNewItemOrIncreaseQty(injectionItems, newItem);
                // A difference means the item merged into an earlier sibling. Only the first
                // occurrence gets properties, a catalog copy, references and children, so its
                // children are computed from that first occurrence's multiplier only.
                if (newItem.quantity != aggregatedQty)
                {
                    Log.Debug("BOMSerializer. FillEmbeddedItemsCollection(). Element quantity has been increased to:'{3}'. itemLevel:'{0}' partName:'{1}'. file:'{2}'"
                        , itemLevel, itemDocument.Name, curDocument.FilePath, aggregatedQty);
                }
                else
                {
                    Log.Debug("BOMSerializer. FillEmbeddedItemsCollection(). New element has been added. itemLevel:'{0}' partName:'{1}'. file:'{2}'. quantity:'{3}'"
                        , itemLevel, itemDocument.Name, curDocument.FilePath, aggregatedQty);


                    //Fill product or documents attributes
                    newItem.properties = GetProperties(itemDocument);

                    // Inventory types put the thumbnail on the item itself. Other types leave the
                    // item without a thumbnail and add a flat catalog copy with inventory-context
                    // properties.
                    if (EBOMType.EBOM_Inventory == bomType || EBOMType.EBOM_InventoryDocument == bomType)
                    {
                        if (Context.Configuration.SendThumbnails)
                            newItem.thumbnail = GetThumbnailName(itemDocument);
                    }
                    else
                    {
                        var c = newItem.Clone();
                        c.itemLevel = 0;
                        c.items = null;

                        if (Context.Configuration.SendThumbnails)
                            c.thumbnail = GetThumbnailName(itemDocument);

                        c.properties = GetProperties(itemDocument, EBOMType.EBOM_Inventory);

                        _catalogsBoMDocumentItems.Add(c);
                    }

                    // Get an embedded items data list
                    _bomMDocuments.Add(newItem);

                    // References are keyed by item name, with the enclosing document's source id
                    // as parent.
                    CollectBoMReferences(newItem.name, curDocumentId, newItem.sourceId, itemDocument);

                    // For Inventory, children are flattened into the same list at the same level
                    // instead of nested, giving one flat list with aggregated quantities.
                    if (EBOMType.EBOM_Inventory == bomType)
                    {
                        // Make recursion for embedded documents traversing if inventory catalog content requested
                        FillEmbeddedItemsCollection(bomType, itemDocument, injectionItems, itemLevel, curMultiplier);
                        continue;
                    }

                    // Children are nested one level deeper with the accumulated multiplier; for
                    // EBOM_SingleLevel the recursive call returns null, so nesting stops here.
                    newItem.items = GetEmbeddedItemsRecursive(bomType, itemDocument, itemLevel + 1, curMultiplier);
                    Log.Debug("BOMSerializer. FillEmbeddedItemsCollection(). Child elements has been set. itemLevel:'{0}' partName:'{1}'. file:'{2}'"
                        , itemLevel, itemDocument.Name, curDocument.FilePath);
                }
            }

            // For the remaining types, every item in this list is divided by this call's
            // multiplier, turning accumulated totals back into per-parent counts. Example: a child
            // reached with multiplier 2 and instance count 3 is stored as 6, then becomes 3. EBOM
            // and both inventory types keep totals.
            if (EBOMType.EBOM_InventoryDocument != bomType && EBOMType.EBOM_Inventory != bomType && bomType != EBOMType.EBOM)
            {
                foreach (var item in injectionItems)
                {
                    item.quantity = item.quantity / multiplier;
                }
            }
            Log.Trace("BOMSerializer. FillEmbeddedItemsCollection(). Finished. itemLevel:'{0}' partName:'{1}'. file:'{2}'"
                , itemLevel, curDocument.Name, curDocument.FilePath);
        }

        /// <summary>
        /// Gets collection of embedded items of the sub-assembly or part.
        /// Creates new BoMDocumentItem item, fills this item by calling FillEmbeddedItemsCollection.
        /// </summary>
        /// <param name="curDocument">Current document.</param>
        /// <param name="itemLevel">Level of the current document in tree structure.</param>
        protected virtual List<BoMDocumentItem> GetEmbeddedItemsRecursive(EBOMType bomType, ICADEntity curDocument, int itemLevel, float multiplier = 1)
        {
            // Returns null for a leaf, and for EBOM_SingleLevel at any level of 1 or more, so such
            // items carry no items list.
            Idle();
            Log.Trace("BOMSerializer. GetEmbeddedItemsRecursive(). Start. BOMType:'{0}'. itemLevel:'{1}'. file:'{2}'"
                , bomType, itemLevel, curDocument.FilePath);

            if (EBOMType.EBOM_SingleLevel == bomType && 1 <= itemLevel)
            {
                Log.Trace("BOMSerializer. GetEmbeddedItemsRecursive(). Skip processing itemLevel:'{0}'. for BOMType:'{1}'. file:'{2}'"
                , itemLevel, bomType, curDocument.FilePath);
                return null;
            }

            var collectionBoMDocuments = new List<BoMDocumentItem>();

            FillEmbeddedItemsCollection(bomType, curDocument, collectionBoMDocuments, itemLevel, multiplier);

            Log.Trace("BOMSerializer. GetEmbeddedItemsRecursive(). Finished. BOMType:'{0}'. itemLevel:'{1}'. file:'{2}'"
                , bomType, itemLevel, curDocument.FilePath);

            // An empty result becomes null rather than an empty list.
            return collectionBoMDocuments.Count == 0 ? null : collectionBoMDocuments;

        }

        protected virtual List<BoMDocument> GetEmbeddedItems(EBOMType bomType, IEnumerable<ICADEntity> Documents)
        {
            // Produces one BoMDocument per non-null root entity. SourceProductName ends up holding
            // the value from the last root processed.
            Idle();

            Log.Trace("BOMSerializer. GetEmbeddedItems(). Start. bomType:'{0}'", bomType);

            var collectionBoMDocuments = new List<BoMDocument>();

            foreach (var entity in Documents)
            {
                if (entity == null)
                    continue;
                Idle();

                Log.Trace("BOMSerializer. GetEmbeddedItems(). Create BOM document. BOMType:'{0}'. SourceId:'{1}'."
                    , bomType, entity.SourceId);

                var bomDocument = Context.GetBoMDocument(entity);
                SourceProductName = bomDocument.sourceProduct;
                if (EBOMType.EBOM_InventoryDocument == bomType)
                {
                    // InventoryDocument output is labelled as an Inventory BOM in its generation
                    // parameters.
                    bomDocument.generationParams.bomType = EBOMType.EBOM_Inventory.ToString();
                }
                else
                {
                    bomDocument.generationParams.bomType = bomType.ToString();
                }

                collectionBoMDocuments.Add(bomDocument);

                // Root references are recorded with no parent id.
                CollectBoMReferences(bomDocument.name, null, bomDocument.sourceId, entity);

                // Virtual roots, EBOM and EBOM_SingleLevel do not add the root as an item; its
                // children start at level 0 directly under the document.
                if (entity.IsVirtual || EBOMType.EBOM == bomType || EBOMType.EBOM_SingleLevel == bomType)
                {
                    Log.Trace("BOMSerializer. GetEmbeddedItems(). Start filling subItems. BOMType:'{0}'. bomName:'{1}'. file:'{2}'."
                        , bomType, bomDocument.name, entity.FilePath);
                    // if the root is virtual - do not add it to bomStructure, reset starting level to zero
                    bomDocument.items = GetEmbeddedItemsRecursive(bomType, entity, 0);
                }
                else if (EBOMType.EBOM_Inventory == bomType && string.Equals(Context.SourceProductName, "melnotro", StringComparison.InvariantCultureIgnoreCase))
                {
                    Log.Trace("BOMSerializer.GetEmbeddedItems(). Start filling subItems for Melnotro. BOMType:'{0}'. bomName:'{1}'. file:'{2}'."
                        , bomType, bomDocument.name, entity.FilePath);
                    bomDocument.items = GetEmbeddedItemsRecursive(bomType, entity, 0);
                }
                else
                {
                    Log.Trace("BOMSerializer. GetEmbeddedItems(). Start filling the root assembly. BOMType:'{0}'. bomName:'{1}'. file:'{2}'."
                        , bomType, bomDocument.name, entity.FilePath);

                    // Insert asset or assembly document itself
                    var rootDocItem = Context.GetBoMDocumentItem(entity);

                    if (CADEntityType.Assembly == entity.Type)
                    {
                        rootDocItem.type = CADEntityType.Assembly.ToString();
                    }

                    rootDocItem.itemLevel = 0;
                    rootDocItem.quantity = 1;

                    rootDocItem.properties = GetProperties(entity);

                    if (EBOMType.EBOM_Inventory == bomType || EBOMType.EBOM_InventoryDocument == bomType)
                    {
                        if (Context.Configuration.SendThumbnails)
                            rootDocItem.thumbnail = GetThumbnailName(entity);
                    }
                    else if (EBOMType.EBOM_MultiLevel == bomType)
                    {
                        // MultiLevel: the root's catalog copy is placed at index 0 before
                        // recursion, so it precedes the catalog copies of its descendants.
                        var d = rootDocItem.Clone();
                        d.items = null;

                        if (Context.Configuration.SendThumbnails)
                            d.thumbnail = GetThumbnailName(entity);

                        d.properties = GetProperties(entity, EBOMType.EBOM_Inventory);

                        _catalogsBoMDocumentItems.Insert(0, d);
                    }

                    // Skipped silently if the root item's name was already registered by the
                    // document call above.
                    CollectBoMReferences(rootDocItem.name, null, rootDocItem.sourceId, entity);

                    if (EBOMType.EBOM_Inventory == bomType)
                    {
                        Log.Trace("BOMSerializer. GetEmbeddedItems(). Start filling subItems. BOMType:'{0}'. bomName:'{1}'. file:'{2}'."
                        , bomType, bomDocument.name, entity.FilePath);

                        // Make recursion for embedded documents traversing
                        bomDocument.items = GetEmbeddedItemsRecursive(bomType, entity, 0) ?? new List<BoMDocumentItem>();
                        bomDocument.items.Insert(0, rootDocItem);
                    }
                    else
                    {
                        Log.Trace("BOMSerializer. GetEmbeddedItems(). Start filling subItems. BOMType:'{0}'. bomName:'{1}'. file:'{2}'."
                            , bomType, bomDocument.name, entity.FilePath);

                        // InventoryDocument keeps the root only; other types nest the children
                        // under the root, starting at level 1.
                        if (EBOMType.EBOM_InventoryDocument != bomType)
                        {
                            // Make recursion for embedded documents traversing
                            rootDocItem.items = GetEmbeddedItemsRecursive(bomType, entity, 1);
                        }

                        bomDocument.items = new List<BoMDocumentItem>();
                        bomDocument.items.Add(rootDocItem);
                        Log.Debug("BOMSerializer. GetEmbeddedItems(). The root assembly was added to the BOM document. BOMType:'{0}'. assemblyName:'{1}'. file:'{2}'."
                                , bomType, rootDocItem.name, entity.FilePath);
                    }

                    continue;
                }
            }

            return collectionBoMDocuments;
        }

        Dictionary<string, BoMDocument> GetInventoryDocuments(BoMDocument inventorydocument, List<BoMDocumentItem> inventoryDocumentItems)
        {
            // Each mapping row supplies the key compared with category values (element 0), the id
            // checked by CatalogExist and passed as the second constructor argument (element 1),
            // and the first constructor argument (element 2). Rows whose id is unknown are
            // dropped.
            string categoryProperty = Context.Configuration.CategoryProperty ?? string.Empty;

            string strPropertyCatalog = Context.Configuration.GetSelectedCatalogName();
            var catalogs = Context.Configuration.PropertyCatalogMapping?
                .Distinct(new PropertyMappingComparer())
                .Where(c => CatalogExist(c[1]))
                .ToDictionary(k => k[0], v => new NameValuePair<string>(v[2], v[1]), new CaseInsensetiveComparer());

            if (catalogs == null)
            {
                catalogs = new Dictionary<string, NameValuePair<string>>();
            }

            // The selected catalog name always gets an entry, pointing at the configured catalog,
            // so it can serve as the fallback for unmatched items.
            if (!catalogs.ContainsKey(strPropertyCatalog))
            {
                catalogs.Add(strPropertyCatalog, new NameValuePair<string>(strPropertyCatalog, Context.Configuration.SelsaRixCatalog.Value));
            }

            // Case-insensitive keys, like those of catalogs, so any catalog name that passes the
            // checks below finds its document.
            var inventorydocumentDict = new Dictionary<string, BoMDocument>(new CaseInsensetiveComparer());
            foreach (var kvp in catalogs)
            {
                // Each catalog gets its own clone of the template document, with an empty item
                // list and the Inventory BOM type.
                var o = inventorydocument.Clone();

                o.sourceId = kvp.Value.Name;
                o.name = kvp.Value.Name;
                o.mergeDocumentId = kvp.Value.Value;
                o.generationParams.bomType = EBOMType.EBOM_Inventory.ToString();
                o.items = new List<BoMDocumentItem>();

                inventorydocumentDict.Add(kvp.Key, o);
            }

            foreach (var newItem in inventoryDocumentItems)
            {
                // The category value comes from the cache filled by GetProperties; a missing or
                // non-string value falls back to the selected catalog.
                var propVal = _categoryPropertyTable.ContainsKey(newItem.name) ? _categoryPropertyTable[newItem.name]?.Value : null;
                var catalogName = propVal as string ?? strPropertyCatalog;

                // Example: a value of "Bolts" with a "Bolts" mapping goes to that catalog's
                // document; an unmapped "Screws" goes to the selected catalog.
                if (!catalogs.ContainsKey(catalogName))
                {
                    catalogName = strPropertyCatalog;
                }

                // With categories disabled, every item lands in the selected catalog, whatever its
                // category value.
                if (!Context.Configuration.UseCategories)
                {
                    catalogName = strPropertyCatalog;
                }

                // The key always exists: it is either a catalogs key or the selected name added
                // above.
                inventorydocumentDict[catalogName].items.Add(newItem);
            }

            return inventorydocumentDict;
        }
    }
}
