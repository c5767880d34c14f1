/*
 * Builds a bill of materials from a repository. It keeps two lazily built results, a catalog of
 * items and a schema of components, and each has its own lock and a dirty flag. Reading Catalog or
 * Schema rebuilds the result when it is flagged. Update either only sets the flags (deferred) or
 * rebuilds the catalog and then the schema at once. Option changes set the flags and push settings
 * down to the repository. A schema build collects components in one of three variant modes,
 * applies the grouping, sorting and system transforms, and raises SchemaChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.BOM.Catalog;
using Melnotro.BOM.Export;
using Melnotro.BOM.Options;
using Melnotro.BOM.Repository;
using Melnotro.BOM.Schema;
using Melnotro.BOM.Transforms;
using Melnotro.BOM.Validation;

namespace Melnotro.BOM
{
    /// <summary>
    /// Derived classes change the BOM by overriding CreateOptions, CreateBomCatalog, GetComponents
    /// and SchemaTransforms.
    /// </summary>
    public class BomManager : IBomManager, IComparableBom
    {
        private readonly object schemaLock = new object();
        private readonly object catalogLock = new object();
        private readonly IBomRepository repository;
        private readonly Lazy<BomManagerOptions> options;

        /// <summary>
        /// Volatile so that a flag set on one thread is seen by a thread reading Catalog or Schema
        /// without taking the lock.
        /// </summary>
        private volatile bool catalogUpdateRequired = true;
        private volatile bool schemaUpdateRequired = true;
        /// <summary>
        /// Starts false; it is set by Update and consumed by RefreshCatalog or the
        /// UpdateSupplierData methods.
        /// </summary>
        private volatile bool supplierDataUpdateRequired;
        private IBomCatalog catalog;
        private IBomSchema schema;
        
        /// <summary>
        /// Option names, matched case-insensitively, whose change also forces a catalog rebuild;
        /// any other option only forces a schema rebuild.
        /// </summary>
        private static readonly ISet<string> CatalogChangingOptions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "IncludeNotFitted",
            "IncludeDocumentParameters",
            "IncludeVaultParameters",
            "IncludePcbParameters",
            "IncludeCloudParameters",
            "IncludeDbParameters",
            "IncludeDbParametersInVariations",
            "UseCurrentVariant",
            "VariantName",
            "GroupParameters"
        };

        public BomManager(IBomRepository repository)
        {
            this.repository = repository;
            if (Repository.AnalyticsMonitor != null)
            {
                Repository.AnalyticsMonitor.Scope = "BOM";
            }
            DocumentFileName = Repository.DocumentFileName;

            // Reading Value here runs the virtual CreateOptions during construction, before any
            // derived constructor body has run.
            options = new Lazy<BomManagerOptions>(CreateOptions);
            options.Value.PropertyChanged += Options_PropertyChanged;
            UpdateRepositoryOptions();
        }

        public IBomRepository Repository => repository;
        /// <summary>
        /// The refresh runs inside catalogLock; RefreshCatalog takes the same lock again, which
        /// Monitor allows on the same thread.
        /// </summary>
        public IBomCatalog Catalog {
            get
            {
                lock (catalogLock)
                {
                    if (CatalogUpdateRequired)
                    {
                        using (new StringPoolContext())
                        {
                            RefreshCatalog();
                        }
                    }
                    return catalog;
                }
            }
            protected set => catalog = value;
        }
        /// <summary>
        /// RefreshSchema raises SchemaChanged while this getter still holds schemaLock, so handlers
        /// run under the lock. A handler reading Schema on the same thread gets the new schema,
        /// because the flag was already cleared.
        /// </summary>
        public IBomSchema Schema
        {
            get
            {
                lock (schemaLock)
                {
                    if (SchemaUpdateRequired)
                    {
                        using (new StringPoolContext())
                        {
                            RefreshSchema();
                        }
                    }
                    return schema;
                }
            }
        }

        public virtual bool IssuesAvailable()
        {
            return false;
        }

        public virtual IBomIssueSet GetIssues()
        {
            return new BomIssueSet();
        }

        public virtual IEnumerable<IBomCheckIssueLevel> GetBomCheckIssueLevels()
        {
            return Enumerable.Empty<IBomCheckIssueLevel>();
        }

        public IBomManagerOptions Options => options.Value;
        /// <summary>
        /// Empty outside multi-variant mode, so callers see no variants at all in single-variant
        /// mode.
        /// </summary>
        public virtual IEnumerable<string> Variants
        {
            get
            {
                if (!Options.MultiVariant)
                {
                    return Enumerable.Empty<string>();
                }

                return Repository.Variants;
            }
        }
        /// <summary>
        /// Currency codes are sorted case-insensitively.
        /// </summary>
        public IEnumerable<string> AvailableCurrencies => Repository.SupplierDataProvider.AvailableCurrencies.OrderBy(currency => currency, StringComparer.OrdinalIgnoreCase);
        public IContainsCollection<string> AllowedSuppliers => Repository.SupplierDataProvider.AllowedSuppliers;
        public string DocumentFileName { get; set; }
        public string PcbDocumentFileName => Repository.PcbDocumentFileName;
        public bool UpdateRequired => CatalogUpdateRequired || SchemaUpdateRequired || SupplierDataUpdateRequired;

        protected bool CatalogUpdateRequired
        {
            // A catalog that does not exist yet always counts as stale, so the first read builds
            // it.
            get => catalog == null || catalogUpdateRequired;
            set => catalogUpdateRequired = value;
        }

        protected bool SchemaUpdateRequired
        {
            get => schema == null || schemaUpdateRequired;
            set => schemaUpdateRequired = value;
        }

        protected bool SupplierDataUpdateRequired
        {
            get => supplierDataUpdateRequired;
            set => supplierDataUpdateRequired = value;
        }

        /// <summary>
        /// Either queues or performs a full rebuild of the catalog and schema.
        /// </summary>
        public virtual void Update(bool deferredUpdate, bool updateSupplierData)
        {
            // While the repository is compiling, the call does nothing and leaves every flag as it
            // was.
            if (Repository.InCompilation)
            {
                return;
            }

            Repository.InvalidateCache();
            
            // Only sets the flag; the supplier refresh itself happens in the next catalog refresh.
            // Passing false never clears a pending request.
            if (updateSupplierData)
            {
                SupplierDataUpdateRequired = true;
            }

            if (deferredUpdate)
            {
                CatalogUpdateRequired = true;
                SchemaUpdateRequired = true;
            }
            else
            {
                // The catalog comes first because building the schema looks up each component in
                // the catalog.
                using (new StringPoolContext())
                {
                    RefreshCatalog();
                    RefreshSchema();
                }
            }
        }

        /// <summary>
        /// Rebuilds only the schema and leaves the catalog as it is.
        /// </summary>
        public void UpdateSchema(bool deferredUpdate)
        {
            if (Repository.InCompilation)
            {
                return;
            }

            if (deferredUpdate)
            {
                SchemaUpdateRequired = true;
            }
            else
            {
                using (new StringPoolContext())
                {
                    RefreshSchema();
                }
            }
        }

        public IAggregateResult UpdateSupplierData(bool fullUpdate)
        {
            // The flag is cleared before Catalog is read. If that read rebuilds the catalog,
            // RefreshCatalog then skips its own full supplier update, so no second one runs.
            SupplierDataUpdateRequired = false;
            return Catalog.UpdateSupplierData(fullUpdate);
        }

        public Task<IAggregateUpdateResult> UpdateSupplierDataAsync(bool fullUpdate)
        {
            SupplierDataUpdateRequired = false;
            return Catalog.UpdateSupplierDataAsync(fullUpdate);
        }

        public Task<IAggregateUpdateResult> UpdateSupplierDataAsync(CancellationToken cancellationToken, bool fullUpdate)
        {
            SupplierDataUpdateRequired = false;
            return Catalog.UpdateSupplierDataAsync(cancellationToken, fullUpdate);
        }

        public event EventHandler SchemaChanged;

        public void Export(string exporterName, string fileName, System.Text.Encoding encoding)
        {
            var manager = BomExportFactory.ExportManager;
            var settings = manager.CreateExportConfiguration(fileName);
            settings.Encoding = encoding;
            manager.Export(exporterName, this, settings);
        }

        /// <summary>
        /// The encoding defaults to null and is passed on as it is.
        /// </summary>
        public void Export(string exporterName, System.IO.Stream stream, System.Text.Encoding encoding = null)
        {
            var manager = BomExportFactory.ExportManager;
            var settings = manager.CreateExportConfiguration(exporterName);
            settings.Encoding = encoding;
            manager.Export(exporterName, stream, this, settings);
        }

        protected virtual IBomCatalog CreateBomCatalog()
        {
            return BomCatalog.Factory.CreateCatalog(Repository);
        }

        protected virtual BomManagerOptions CreateOptions()
        {
            return new BomManagerOptions(this);
        }

        protected virtual void OnSchemaChange()
        {
            SchemaChanged?.Invoke(this, EventArgs.Empty);
        }

        protected IAnalyticsMonitor AnalyticsMonitor => Repository.AnalyticsMonitor;

        private void RefreshCatalog()
        {
            lock (catalogLock)
            {
                using (AnalyticsMonitor?.TrackTiming("RefreshCatalog"))
                {
                    // Cleared before the work starts, so an Update from another thread during the
                    // refresh leaves the flag set and causes another refresh later.
                    CatalogUpdateRequired = false;
                    repository.ClearDbCache();
                    // The catalog is created once; every later refresh updates the same instance
                    // in place.
                    if (catalog == null)
                    {
                        catalog = CreateBomCatalog();
                    }
                    else
                    {
                        catalog.Update(false);
                    }

                    // A pending supplier request is served here with a full update.
                    if (SupplierDataUpdateRequired)
                    {
                        AnalyticsMonitor?.TrackFeature("UpdateSupplierData");
                        SupplierDataUpdateRequired = false;
                        catalog.UpdateSupplierData(true);
                    }
                }
            }
        }

        private void RefreshSchema()
        {
            lock (schemaLock)
            {
                using (AnalyticsMonitor?.TrackTiming("RefreshSchema"))
                {
                    // Each refresh replaces the schema with a new object instead of changing the
                    // old one.
                    SchemaUpdateRequired = false;
                    schema = CreateSchema();
                }
            }

            // Raised after this method's own lock is released, but still under the lock when
            // called from the Schema getter.
            OnSchemaChange();
        }

        private IBomSchema CreateSchema()
        {
            var schema = BomSchema.Factory.CreateSchema(this);
            schema.Components.Assign(GetComponents(schema));
            // Transforms run in the order SchemaTransforms yields them and may replace the schema
            // object, hence ref.
            SchemaTransforms.TransformSchema(ref schema);

            return schema;
        }

        /// <summary>
        /// As an iterator, the mode is chosen only when enumeration starts, using the options in
        /// force at that moment.
        /// </summary>
        protected virtual IEnumerable<IBomComponent> GetComponents(IBomSchema schema)
        {
            IEnumerable<IBomComponent> components;
            if (Options.MultiVariant)
            {
                components = GetComponentsForAllVariants(schema);
            }
            else if (Options.IncludeNotFitted == IncludeNotFitted.IncludeReplacedWithDisplayed)
            {
                components = GetReplacedComponentsForCurrentVariant(schema);
            }
            else
            {
                components = GetComponentsForCurrentVariant(schema);
            }

            foreach (var component in components)
            {
                yield return component;
            }
        }

        /// <summary>
        /// Skips vault-linked components unless IncludeManaged is set, and components with
        /// variations unless UseCurrentVariant is set. Components with no catalog item are skipped
        /// as well.
        /// </summary>
        private IEnumerable<IBomComponent> GetComponentsForCurrentVariant(IBomSchema schema)
        {
            foreach (var component in Repository.Components)
            {
                if (!Options.IncludeManaged && component.LinkedToVault())
                {
                    continue;
                }
                if (!Options.UseCurrentVariant && component.LinkedToVariations())
                {
                    continue;
                }

                var catalog = Catalog.Items.Find(component);
                if (catalog == null)
                {
                    continue;
                }

                yield return schema.Factory.CreateComponent(schema, catalog, component);
            }
        }

        /// <summary>
        /// Components of the current variant, where a not-fitted component with variations is
        /// replaced by its variation for the current variant.
        /// </summary>
        private IEnumerable<IBomComponent> GetReplacedComponentsForCurrentVariant(IBomSchema schema)
        {
            foreach (var component in Repository.Components)
            {
                if (!Options.IncludeManaged && component.LinkedToVault())
                {
                    continue;
                }
                
                IBomCatalogItem catalog;
                // Components without variations, and fitted ones, are taken as they are.
                if (!component.LinkedToVariations() || component.IsFitted)
                {
                    catalog = Catalog.Items.Find(component);
                    if (catalog == null)
                    {
                        continue;
                    }

                    yield return schema.Factory.CreateComponent(schema, catalog, component);
                }
                else
                {
                    // Uses the alternative for the current variant; if that alternative is not
                    // fitted either, nothing is emitted.
                    var alternativeComponent = component.Variations[Repository.CurrentVariant];
                    if (!alternativeComponent.IsFitted)
                    {
                        continue;
                    }

                    catalog = Catalog.Items.Find(alternativeComponent);
                    if (catalog == null)
                    {
                        continue;
                    }

                    var bomComponent = schema.Factory.CreateComponent(schema, catalog, alternativeComponent);
                    // Marks the row so it can be told apart from directly fitted parts.
                    bomComponent.Parameters.SetParameter("Fitted", "Replaced", BomParameterSource.OwnerComponent);

                    yield return bomComponent;
                }
            }
        }

        /// <summary>
        /// Builds one component per repository component, followed by extra components for variants
        /// that fit a different catalog item. Example: R1 is item X; variant A is not fitted, B
        /// fits item Y, C fits X. R1 gets quantity 0 for A and B and is marked Varied. One Y
        /// component with quantity 1 for B follows it. C changes nothing.
        /// </summary>
        private IEnumerable<IBomComponent> GetComponentsForAllVariants(IBomSchema schema)
        {
            foreach (var component in Repository.Components)
            {
                if (!Options.IncludeManaged && component.LinkedToVault())
                {
                    continue;
                }

                var catalog = Catalog.Items.Find(component);
                if (catalog == null)
                {
                    continue;
                }

                var bomComponent = schema.Factory.CreateComponent(schema, catalog, component);

                var variedVariant = false;
                Dictionary<IBomCatalogItem, IBomComponent> varComponents = null;
                if (component.HasVariations)
                {
                    varComponents = new Dictionary<IBomCatalogItem, IBomComponent>();
                    foreach (var variation in component.Variations)
                    {
                        var variant = variation.Key;
                        var alternativeComponent = variation.Value;
                        // A variant where the part is not fitted sets the base quantity for that
                        // variant to 0 and marks the base Varied.
                        if (!alternativeComponent.IsFitted)
                        {
                            variedVariant = true;
                            bomComponent.QuantityForVariant[variant] = 0;
                            continue;
                        }

                        var alternativeCatalogItem = Catalog.Items.Find(alternativeComponent);
                        // A variation that fits the same catalog item, or one not found in the
                        // catalog, leaves the base quantity alone.
                        if (alternativeCatalogItem == null || alternativeCatalogItem == catalog)
                        {
                            continue;
                        }

                        variedVariant = true;
                        bomComponent.QuantityForVariant[variant] = 0;
                        // All variants that fit the same alternative item share one component,
                        // created with quantity 0 and the base as parent. Each such variant then
                        // gets quantity 1.
                        if (!varComponents.TryGetValue(alternativeCatalogItem, out var variedComponent))
                        {
                            variedComponent = schema.Factory.CreateComponent(schema, alternativeCatalogItem, alternativeComponent, 0, bomComponent);
                            variedComponent.Parameters.SetParameter("Fitted", "Varied", BomParameterSource.OwnerComponent);
                            varComponents.Add(alternativeCatalogItem, variedComponent);
                        }

                        variedComponent.QuantityForVariant[variant] = 1;
                    }
                }
                bomComponent.Parameters.SetParameter("Fitted", variedVariant ? "Varied" : "Fitted", BomParameterSource.OwnerComponent);

                yield return bomComponent;

                // Varied components are yielded right after their base component.
                if (varComponents != null)
                {
                    foreach (var varComponent in varComponents.Values)
                    {
                        yield return varComponent;
                    }
                }
            }
        }

        protected virtual IEnumerable<IBomSchemaTransform> SchemaTransforms
        {
            get
            {
                // Automatic grouping by catalog item applies only in single-variant mode. In
                // multi-variant mode with AutoGroup, an explicit GroupOrder is used instead.
                if (Options.AutoGroup && !Options.MultiVariant)
                {
                    yield return GroupTransform.CatalogItem;
                }
                else if (!Options.GroupOrder.NullOrNothing())
                {
                    yield return GroupTransform.Parameters(Options.GroupOrder.ParameterNames);
                }

                if (Options.AutoSort)
                {
                    yield return SortTransform.Default(Options.VisibleOrder.AsSortOrder());
                }
                else if (!Options.SortOrder.NullOrNothing())
                {
                    yield return SortTransform.Parameters(Options.SortOrder, Options.VisibleOrder.AsSortOrder());
                }

                // Always applied, after any grouping and sorting.
                yield return SystemParametersTransform.Default;
            }
        }

        private void Options_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            OnOptionsPropertyChanged(e.PropertyName);
        }
        
        /// <summary>
        /// Gives the comparer the schema's components with one level of groups flattened. Reading
        /// it rebuilds the schema first if it is stale.
        /// </summary>
        IEnumerable<IBomComponent> IComparableBom.Components
        {
            get
            {
                foreach (var comp in Schema.Components)
                {
                    if (comp is IBomGroup group)
                    {
                        foreach (var groupComp in group.Components)
                        {
                            yield return groupComp;
                        }
                        continue;
                    }

                    yield return comp;
                }
            }
        }

        public string CurrentVariant => Repository.CurrentVariant;

        protected virtual void OnOptionsPropertyChanged(string propertyName)
        {
            // Options only flag work here; nothing is rebuilt until Catalog or Schema is read or
            // Update is called.
            if (CatalogChangingOptions.Contains(propertyName))
            {
                CatalogUpdateRequired = true;
            }

            SchemaUpdateRequired = true;

            // The repository's settings are kept in step on every option change, not only on
            // catalog-changing ones.
            UpdateRepositoryOptions();
        }

        /// <summary>
        /// Recomputes totals on the given schema with TotalsTransform, separately from the normal
        /// schema rebuild.
        /// </summary>
        protected internal virtual void UpdateTotals(IBomSchema schema)
        {
            TotalsTransform.Default.TransformSchema(schema);
        }

        private void UpdateRepositoryOptions()
        {
            // The repository takes IncludeNotFitted as a bool, so the enum is converted with
            // ToBool; the other settings are copied directly.
            Repository.Options.IncludeNotFitted = Options.IncludeNotFitted.ToBool();
            Repository.Options.IncludePcbParameters = Options.IncludePcbParameters;
            Repository.Options.IncludeDbParameters = Options.IncludeDbParameters;
            Repository.Options.IncludeDbParametersInVariations = Options.IncludeDbParametersInVariations;
            Repository.Options.IncludeCloudParameters = Options.IncludeCloudParameters;
            Repository.Options.IncludeDocumentParameters = Options.IncludeDocumentParameters;
            Repository.Options.UseCurrentVariant = Options.UseCurrentVariant;
            Repository.Options.VariantName = Options.VariantName;
        }
    }
}
