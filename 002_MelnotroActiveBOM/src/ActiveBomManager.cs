/*
 * Extends the base BOM manager with an active-BOM catalog, document load and save, priority
 * solutions, check levels and a schema transform pipeline. Options and Catalog cast the base
 * instances, which come from the CreateOptions and CreateBomCatalog overrides or from a loaded
 * document. Loading a document builds a new catalog from it and then reads the stored options.
 * Saving builds a document from the catalog and writes the options into it. Priority-solution
 * factories are cached per schema version under a lock. Option changes, except a few ignored
 * names, reach the base handler and raise OptionsPropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Melnotro.ActiveBOM.Catalog;
using Melnotro.ActiveBOM.Options;
using Melnotro.ActiveBOM.Validation;
using Melnotro.BOM;
using Melnotro.BOM.Catalog;
using Melnotro.BOM.Options;
using Melnotro.BOM.Repository;
using Melnotro.BOM.Schema;
using Melnotro.BOM.Transforms;
using Melnotro.BOM.Validation;
using Melnotro.ActiveBOM.Document;
using Melnotro.ActiveBOM.Solutions;
using Melnotro.ActiveBOM.Transforms;

namespace Melnotro.ActiveBOM
{
    public sealed partial class ActiveBomManager : BomManager, IActiveBomManager
    {
        /// <summary>
        /// Option names whose changes are not forwarded by OnOptionsPropertyChanged; the comparer
        /// ignores case, so "linenumbering" also matches.
        /// </summary>
        private static readonly ISet<string> IgnoreChangingOptions = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { nameof(ActiveBomManagerOptions.VisibleColumns), nameof(ActiveBomManagerOptions.LineNumbering), nameof(ActiveBomManagerOptions.CheckOptions) };

        public ActiveBomManager(IBomRepository repository) : base(repository)
        {
            Repository.AnalyticsMonitor.Scope = "ActiveBOM";
        }

        public new IActiveBomCatalog Catalog
        {
            get
            {
                // Throws InvalidCastException if the base holds a catalog that is not an
                // IActiveBomCatalog.
                return (IActiveBomCatalog)base.Catalog;
            }
            private set { base.Catalog = value; }
        }

        public new IActiveBomManagerOptions Options
        {
            get
            {
                return (IActiveBomManagerOptions)base.Options;
            }
        }

        /// <summary>
        /// Reloads from the current DocumentFileName and leaves that name unchanged.
        /// </summary>
        public void LoadDocument()
        {
            DoLoadDocument(DocumentFileName);
        }

        /// <summary>
        /// The name is stored only after the load returns, so a load that throws keeps the previous
        /// DocumentFileName.
        /// </summary>
        public void LoadDocument(string fileName)
        {
            DoLoadDocument(fileName);
            DocumentFileName = fileName;
        }

        public void SaveDocument()
        {
            DoSaveDocument(DocumentFileName);
        }

        /// <summary>
        /// As with loading, DocumentFileName changes only after a save that does not throw.
        /// </summary>
        public void SaveDocument(string fileName)
        {
            DoSaveDocument(fileName);
            DocumentFileName = fileName;
        }

        /// <summary>
        /// The cached factory is reused until the schema version changes.
        /// </summary>
        public IEnumerable<IPrioritySolution> GetPrioritySolutions(IActiveBomCatalogItem catalogItem, string variant = null)
        {
            return GetPrioritySolutionsFactory().GetSolutions(catalogItem, variant);
        }


        /// <summary>
        /// The out counts are returned whatever the result, but the schema is refreshed (deferred)
        /// only when the import reports success.
        /// </summary>
        public bool ImportRanksFromDocument(string fileName, out uint solutionRanksImported, out uint partChoicePrioritiesImported)
        {
            var rankingDocument = BomDocument.Factory.LoadDocument(fileName);
            var result = ImportRanksFromDocument(rankingDocument, out solutionRanksImported, out partChoicePrioritiesImported);

            if(result)
            {
                UpdateSchema(true);
            }

            return result;
        }

        /// <summary>
        /// Cached factory, read and replaced only while holding prioritySolutionsFactoryLock.
        /// </summary>
        private PrioritySolutionsFactory prioritySolutionsFactory;
        private readonly object prioritySolutionsFactoryLock = new object();
        
        public override bool IssuesAvailable()
        {
            return true;
        }

        public override IBomIssueSet GetIssues()
        {
            return GetIssues(Schema);
        }

        /// <summary>
        /// Every known check starts at its default level, and saved CheckOptions then override it
        /// by id. Entries with an unknown id are ignored, and a null level becomes 0. For example,
        /// a check with default level 2 and a saved entry (id, null) ends at level 0.
        /// </summary>
        public override IEnumerable<IBomCheckIssueLevel> GetBomCheckIssueLevels()
        {
            var result = BomChecks.All.ToDictionary(c => c.Id, c => new BomCheckIssueLevel(c, c.DefaultLevel));

            foreach (var c in Options.CheckOptions)
            {
                BomCheckIssueLevel value;
                if (result.TryGetValue(c.Item1, out value))
                {
                    value.Level = c.Item2 ?? 0;
                }
            }

            return result.Values;
        }

        /// <summary>
        /// Options are copied before the catalog.
        /// </summary>
        public void Assign(IActiveBomManager other)
        {
            Options.AsCopyable().Assign(other.Options);
            Catalog.AsCopyable().Assign(other.Catalog);
        }

        public void CopyFrom(IActiveBomManager source)
        {
            Assign(source);
        }

        /// <summary>
        /// The destination performs the copy with this manager as its source.
        /// </summary>
        public void CopyTo(IActiveBomManager destination)
        {
            destination.AsCopyable().Assign(this);
        }

        /// <summary>
        /// This overload builds a new factory for the given schema on every call, bypassing the
        /// cache, and passes a null variant.
        /// </summary>
        internal IEnumerable<IPrioritySolution> GetPrioritySolutions(IActiveBomCatalogItem catalogItem, IBomSchema schema)
        {
            return GetPrioritySolutionsFactory(schema).GetSolutions(catalogItem, null);
        }

        public event PropertyChangedEventHandler OptionsPropertyChanged;

        /// <summary>
        /// The validation result is copied into a new BomIssueSet, and the checks are configured
        /// from the current CheckOptions.
        /// </summary>
        internal IBomIssueSet GetIssues(IBomSchema schema)
        {
            var settings = new BomValidationSettingsStorage(Options.CheckOptions);
            var issues = BomValidation.GetIssues(schema, settings);
            var result = new BomIssueSet(); result.Assign(issues);
            return result;
        }

        protected override IBomCatalog CreateBomCatalog()
        {
            return Melnotro.ActiveBOM.Catalog.ActiveBomCatalog.Factory.CreateCatalog(this.Repository);
        }

        protected override BomManagerOptions CreateOptions()
        {
            return new ActiveBomManagerOptions(this);
        }

        /// <summary>
        /// Changes to ignored options return before the base handler and the event, so changing
        /// LineNumbering, for example, raises nothing.
        /// </summary>
        protected override void OnOptionsPropertyChanged(string propertyName)
        {
            if (IgnoreChangingOptions.Contains(propertyName))
                return;

            base.OnOptionsPropertyChanged(propertyName);
            OptionsPropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        }

        /// <summary>
        /// Yields the base components unchanged.
        /// </summary>
        protected override IEnumerable<IBomComponent> GetComponents(Melnotro.BOM.Schema.IBomSchema schema)
        {
            foreach (var c in base.GetComponents(schema))
                yield return c;
        }

        /// <summary>
        /// An iterator, so options are read each time it is enumerated; transforms come out in a
        /// fixed order: solutions, grouping, designator grouping, sorting, alternatives, system
        /// parameters, issues, parameter definitions, totals, filter and harness wiring.
        /// </summary>
        protected override IEnumerable<IBomSchemaTransform> SchemaTransforms
        {
            get
            {
                yield return SolutionsTransform.Manager(this);

                if (Options.AutoGroup)
                {
                    var includeParameters = new List<string>();

                    // When not-fitted parts are included in any mode other than Unmasked, "Fitted"
                    // is added to the grouping parameters.
                    if (Options.IncludeNotFitted != BOM.Options.IncludeNotFitted.Unmasked)
                        includeParameters.Add("Fitted");

                    yield return GroupTransform.CatalogItemWithParameters(includeParameters);
                }
                else if (!Options.GroupOrder.NullOrNothing())
                    yield return GroupTransform.Parameters(Options.GroupOrder.ParameterNames);

                if (Options.DesignatorGrouping != DesignatorGroupingType.None)
                    yield return DesignatorGroupingTransform.GroupingType(Options.DesignatorGrouping);

                // AutoSort sorts by the visible column order; otherwise an explicit SortOrder is
                // used, with the visible order passed alongside it.
                if (Options.AutoSort)
                    yield return SortTransform.Default(Options.VisibleOrder.AsSortOrder());
                else if (!Options.SortOrder.NullOrNothing())
                    yield return SortTransform.Parameters(Options.SortOrder, Options.VisibleOrder.AsSortOrder());

                if (Options.IncludeAlternatives)
                    yield return ActiveBomAlternativeComponentsTransform.Default;

                yield return SystemParametersTransform.Default;
                yield return IssuesTransform.Default;
                yield return ActiveBomParameterDefinitionsTransform.Manager(this);
                yield return ActiveBomTotalsTransform.Default;

                // The filter is looked up for the current ViewMode; a null or empty filter adds no
                // transform.
                if (!string.IsNullOrEmpty(Options.Filters[Options.ViewMode]))
                    yield return FilterTransform.Filter(Options.Filters[Options.ViewMode]);

                if (Repository.IsHarnessProject)
                    yield return HarnessWiringTransform.Default;
            }
        }

        private static PrioritySolutionsFactory GetPrioritySolutionsFactory(IBomSchema schema)
        {
            return PrioritySolutionsFactory.ForSchema(schema);
        }

        /// <summary>
        /// The lock lets concurrent callers share one factory. It is rebuilt when missing or when
        /// its schema version differs, so a factory cached at version 5 is replaced once the schema
        /// reaches version 6.
        /// </summary>
        private PrioritySolutionsFactory GetPrioritySolutionsFactory()
        {
            lock (prioritySolutionsFactoryLock)
            {
                if (prioritySolutionsFactory == null || prioritySolutionsFactory.Schema.Version != this.Schema.Version)
                    prioritySolutionsFactory = GetPrioritySolutionsFactory(Schema);

                return prioritySolutionsFactory;
            }
        }

        /// <summary>
        /// Totals are recomputed by running the totals transform directly on the given schema.
        /// </summary>
        protected override void UpdateTotals(IBomSchema schema)
        {
            ActiveBomTotalsTransform.Default.TransformSchema(schema);
        }

        /// <summary>
        /// The catalog is replaced before the options are read, so both come from the same
        /// document.
        /// </summary>
        private void DoLoadDocument(string fileName)
        {
            var document = BomDocument.Factory.LoadDocument(fileName);

            Catalog = ActiveBomCatalog.Factory.CreateCatalog(Repository, document);

            ReadOptionFrom(document);
        }

        private void DoSaveDocument(string fileName)
        {
            var document = BomDocument.Factory.CreateDocument(this.Catalog);

            WriteOptionsTo(document);
            document.Save(fileName);
        }

        /// <summary>
        /// Optional sections are applied only when present in the document; otherwise the current
        /// option values stay.
        /// </summary>
        private void ReadOptionFrom(IBomDocument document)
        {
            Options.ProductionQuantity = document.ProductionQuantity;
            Options.DocumentDate = document.DocumentDate;
            Options.Currency = document.Currency;
            Options.SolutionsPerItem = document.Options.General.SolutionsPerItem;
            Options.SuppliersPerSolution = document.Options.General.SuppliersPerSolution;
            Options.IncludeNotFitted =  document.Options.General.NotFitted.FromBool();
            Options.IncludePcbParameters = document.Options.General.IncludePcbParameters;
            Options.IncludeDbParameters = document.Options.General.IncludeDbParameters;
            Options.IncludeVaultParameters = document.Options.General.IncludeVaultParameters;
            Options.IncludeCloudParameters = document.Options.General.IncludeCloudParameters;
            Options.IncludeDocumentParameters = document.Options.General.IncludeDocumentParameters;
            Options.FilterOutRiskySolutions = document.Options.General.FilterOutRiskySolutions;
            Options.DesignatorGrouping = document.Options.General.DesignatorGrouping;
            Options.SortOrder.AsCopyable().Assign(document.Options.SortOrder);
            // AutoSort is derived rather than stored: a document with an empty sort order loads
            // with AutoSort on.
            Options.AutoSort = !Options.SortOrder.Any();
            Options.VisibleOrder.AsCopyable().Assign(document.Options.VisibleOrder);
            if (document.Options.VisibleOrder2.HasValue)
                Options.VisibleColumns.AsCopyable().Assign(document.Options.VisibleOrder2.Value);
            if (document.Options.CustomColumns.HasValue)
                Options.CustomColumns.Set(document.Options.CustomColumns.Value);
            if (document.Options.ColumnsAliases.HasValue)
                Options.ColumnsAliases.Set(document.Options.ColumnsAliases.Value);
            if (document.Options.FavoriteSuppliers.HasValue)
                Options.FavoriteSuppliers.AsCopyable().Assign(document.Options.FavoriteSuppliers.Value);
            if (document.Options.CheckOptions.HasValue)
                Options.CheckOptions.Set(document.Options.CheckOptions.Value);
            if (document.Options.LineNumbering.HasValue)
                Options.LineNumbering.AsCopyable().Assign(document.Options.LineNumbering.Value);
            if (document.Options.BomSets.HasValue)
                Options.BomSets.AsCopyable().Assign(document.Options.BomSets.Value);
        }

        /// <summary>
        /// The optional sections are written through .Value each time, so the document carries all
        /// of them.
        /// </summary>
        private void WriteOptionsTo(IBomDocument document)
        {
            document.ProductionQuantity = Options.ProductionQuantity;
            document.Options.GroupParameters.Set(Catalog.GroupParameters);
            document.Options.ManufacturerLinkParameters.Value.Set(Catalog.ManufacturerLinkParameters);
            document.Currency = Options.Currency;
            document.Options.General.SolutionsPerItem = Options.SolutionsPerItem;
            document.Options.General.SuppliersPerSolution = Options.SuppliersPerSolution;
            document.Options.General.NotFitted = Options.IncludeNotFitted.ToBool();
            document.Options.General.IncludePcbParameters = Options.IncludePcbParameters;
            document.Options.General.IncludeVaultParameters = Options.IncludeVaultParameters;
            document.Options.General.IncludeDbParameters = Options.IncludeDbParameters;
            document.Options.General.IncludeCloudParameters = Options.IncludeCloudParameters;
            document.Options.General.IncludeDocumentParameters = Options.IncludeDocumentParameters;
            document.Options.General.FilterOutRiskySolutions = Options.FilterOutRiskySolutions;
            document.Options.General.DesignatorGrouping = Options.DesignatorGrouping;
            // With AutoSort on, an empty sort order is written, which ReadOptionFrom turns back
            // into AutoSort on.
            document.Options.SortOrder.AsCopyable().Assign(!Options.AutoSort ? Options.SortOrder : SortOrderOption.CreateEmpty());
            document.Options.VisibleOrder.AsCopyable().Assign(Options.VisibleOrder);
            document.Options.VisibleOrder2.Value.AsCopyable().Assign(Options.VisibleColumns);
            document.Options.CustomColumns.Value.Set(Options.CustomColumns);
            document.Options.ColumnsAliases.Value.Set(Options.ColumnsAliases);
            document.Options.FavoriteSuppliers.Value.AsCopyable().Assign(Options.FavoriteSuppliers);
            document.Options.CheckOptions.Value.Set(Options.CheckOptions);
            document.Options.LineNumbering.Value.AsCopyable().Assign(Options.LineNumbering);
            document.Options.BomSets.Value.AsCopyable().Assign(Options.BomSets);
        }

    }


}
