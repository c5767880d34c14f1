/*
 * Presents a system BOM file through IBomRepository. The constructor loads the SystemBom and takes
 * project and document details from an optional IDocument, with the project held through the
 * workspace document keeper. Components are built lazily and cached under a lock until
 * InvalidateCache marks them stale. Variants are collected once from "Quantity@" parameter keys.
 * Harness wiring, covering and label queries return empty lists, and revision lookups return null.
 */
using Melnotro.BOM;
using Melnotro.BOM.Common;
using Melnotro.BOM.Common.Dcr;
using Melnotro.BOM.Contracts;
using Melnotro.BOM.Repository;
using Melnotro.Dxp.Classes;
using RT_Workspace;

namespace Melnotro.SystemBOM.Repository
{
    /// <summary>
    /// Acts as a revision container that holds nothing, so every path lookup returns null.
    /// </summary>
    internal class SystemBomDocumentRevisions : IVcsDocumentRevisions
    {
        #region IVcsDocumentRevisions

        public IVcsDocumentRevision? GetRevision(string documentPath)
        {
            return null;
        }

        public void Invalidate()
        {
            // Всегда пустой контейнер, так что не нужна инвалидация
        }
        #endregion
    }

    public partial class SystemBomRepository : IBomRepository
    {
        /// <summary>
        /// Stays null when the constructor gets a null or empty file name; Variants and
        /// GetComponents check for this and return nothing.
        /// </summary>
        private readonly SystemBom systemBom;
        /// <summary>
        /// When true, GetComponents keeps every item and skips the quantity and variant filter.
        /// </summary>
        private bool componentsForAllVariants;

        private List<IBomRepositoryComponent>? componentsCache;
        private HashSet<string>? variants;

        /// <summary>
        /// Kept apart from the null check so InvalidateCache can mark the list stale without
        /// discarding it; the next Components read rebuilds it.
        /// </summary>
        private bool componentsCacheValid;
        private readonly object cacheLock = new object();
        private readonly object variantsLock = new object();

        private readonly SystemBomRepositoryOptions options = new SystemBomRepositoryOptions();
        private BOM.WorkspaceDocumentKeeper.DocumentHandle? projectHandle;

        /// <summary>
        /// With UseCurrentVariant set, this is the project's current variant, or null when there is
        /// no project; otherwise the variant is looked up by the name in options.
        /// </summary>
        internal IProjectVariant? ProjectVariant
        {
            get
            {
                return options.UseCurrentVariant
                    ? Project?.DM_CurrentProjectVariant()
                    : GetProjectVariant(options.VariantName);
            }
        }

        public SystemBomRepository(string systemBomFileName, bool componentsForAllVariants = false)
            : this(systemBomFileName, null, componentsForAllVariants)
        {
        }

        /// <summary>
        /// A null document leaves the project and document names null and sets DocumentKind to
        /// "UNKNOWN".
        /// </summary>
        public SystemBomRepository(string systemBomFileName, IDocument? document, bool componentsForAllVariants = false)
        {
            this.componentsForAllVariants = componentsForAllVariants;

            if (!string.IsNullOrEmpty(systemBomFileName))
            {
                systemBom = SystemBom.Load(systemBomFileName);
            }
            // The private setter registers the project with the keeper and keeps only the returned
            // handle; later reads of Project resolve through that handle.
            Project = document?.DM_Project();
            ProjectFileName = Project?.DM_ProjectFileName();
            ProjectFullPath = Project?.DM_ProjectFullPath();

            DocumentFileName = document?.DM_FileName();
            DocumentFullPath = document?.DM_FullPath();
            DocumentKind = document?.DM_DocumentKind() ?? "UNKNOWN";

            AnalyticsMonitor = new AnalyticsMonitor();
            SupplierDataProvider = new SystemBomSupplierDataProvider();
            DocumentRevisions = new SystemBomDocumentRevisions();
        }

        public string ProjectUniqueId { get; }
        public string? ProjectFileName { get; }
        public string? ProjectFullPath { get; }
        public string? ProjectVaultGUID => Project?.DM_VaultGUID();

        public bool IsMultiboardProject => false;
        public bool IsHarnessProject => false;

        public string? DocumentFileName { get; }
        public string? DocumentFullPath { get; }
        public string DocumentKind { get; }
        public string? PcbDocumentFileName { get; }

        internal IProject? Project
        {
            get => BOM.WorkspaceDocumentKeeper.SingleInstance.GetProject(projectHandle);
            private set => projectHandle = BOM.WorkspaceDocumentKeeper.SingleInstance.KeepProject(value);
        }

        /// <summary>
        /// The lock makes concurrent readers share one rebuild. ToList runs the lazy GetComponents
        /// iterator once per rebuild, and callers all get the same list instance.
        /// </summary>
        public IEnumerable<IBomRepositoryComponent> Components
        {
            get
            {
                lock (cacheLock)
                {
                    if (componentsCache == null || !componentsCacheValid)
                    {
                        componentsCache = GetComponents(true).ToList();
                        componentsCacheValid = true;
                    }
                    return componentsCache;
                }
            }
        }

        public IEnumerable<string> Variants
        {
            get
            {
                // The set is built once and later returned as is; InvalidateCache does not clear
                // it.
                lock (variantsLock)
                {
                    if (variants == null)
                    {
                        // Case-insensitive, so keys "Quantity@VarA" and "Quantity@vara" yield a
                        // single variant.
                        variants = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                        if (systemBom is null)
                            return variants;
                        foreach (var sc in systemBom.Items)
                        {
                            var quantities = sc.Parameters.Keys.Where(k => k.StartsWith("Quantity@"));
                            foreach (var q in quantities)
                            {
                                // Each key starts with "Quantity@", so the first '@' is at index 8
                                // and the variant is everything from index 9; "Quantity@VarA"
                                // gives "VarA".
                                var variant = q.Substring(q.IndexOf("@", StringComparison.OrdinalIgnoreCase) + 1); // "Quantity@"
                                variants.Add(variant);
                            }
                        }
                    }
                    return variants;
                }
            }
        }

        /// <summary>
        /// Empty when no variant resolves; GetComponents treats empty as "use the plain Quantity".
        /// </summary>
        public string CurrentVariant => ProjectVariant?.DM_Description() ?? "";

        public IBomSupplierDataProvider SupplierDataProvider { get; }

        public IBomRepositoryOptions Options { get => options; }

        /// <summary>
        /// Items with an empty ParentId become top-level components, and items whose ParentId
        /// equals a parent's Id become that parent's alternates. Numbers are given in yield order:
        /// parent P1 with alternate A1, then P2, gives P1=1, A1=2, P2=3. Alternates whose parent is
        /// filtered out are not returned.
        /// </summary>
        private IEnumerable<IBomRepositoryComponent> GetComponents(bool onlyCurrentVariant = true)
        {
            if (systemBom is null)
                yield break;

            var itemNumber = 0;
            // Without a current variant an item is kept when Quantity is non-zero; with one, it is
            // kept when that variant's quantity is non-zero.
            var allComponents = componentsForAllVariants ? systemBom.Items.ToList() : systemBom.Items.Where(n => CurrentVariant == "" && n.Quantity != 0 || CurrentVariant != "" && n.QuantityForVariant(CurrentVariant) != 0).ToList();
            var alternativeComponents = allComponents.Where(n => !String.IsNullOrEmpty(n.ParentId)).ToList();
            foreach (var c in allComponents.Where(n => String.IsNullOrEmpty(n.ParentId)))
            {
                var parentComponent = new SystemBomRepositoryComponent(this, c, ++itemNumber);
                if (alternativeComponents.Any())
                {
                    var bomAlternativeComponents = alternativeComponents.Where(n => n.ParentId == c.Id);
                    foreach (var a in bomAlternativeComponents)
                    {
                        var alternateComponent = new SystemBomRepositoryComponent(this, a, ++itemNumber, parentComponent);
                        parentComponent.AlternateItems.Add(alternateComponent);
                    }
                }
                yield return parentComponent;
            }
        }

        /// <summary>
        /// Only clears the flag; the cached list stays until the next Components read replaces it.
        /// </summary>
        public void InvalidateCache()
        {
            lock (cacheLock)
            {
                componentsCacheValid = false;
            }
        }

        public bool InCompilation { get; }
        public IAnalyticsMonitor AnalyticsMonitor { get; }
        public IVcsDocumentRevisions DocumentRevisions { get; }
        public bool IsComponentsLifecycleAllowed { get; }
        public ILogger Logger { get; }

        public void ClearDbCache()
        {

        }

        /// <summary>
        /// Always reports a single layout and no wires.
        /// </summary>
        public List<Dictionary<Edp.Interfaces.HarnessInterfaces.HarnessManufacturingDataWireParameters, string>> GetWiringList(out bool multipleLayouts)
        {
            multipleLayouts = false;
            return new List<Dictionary<Edp.Interfaces.HarnessInterfaces.HarnessManufacturingDataWireParameters, string>>();
        }

        public List<Dictionary<Edp.Interfaces.HarnessInterfaces.HarnessManufacturingDataCoveringParameters, string>> GetCoveringList()
        {
            return new List<Dictionary<Edp.Interfaces.HarnessInterfaces.HarnessManufacturingDataCoveringParameters, string>>();
        }

        public List<Dictionary<Edp.Interfaces.HarnessInterfaces.HarnessManufacturingDataLabelParameters, string>> GetLabelList()
        {
            return new List<Dictionary<Edp.Interfaces.HarnessInterfaces.HarnessManufacturingDataLabelParameters, string>>();
        }
    }
}
