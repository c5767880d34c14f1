/*
 * Gives BOM consumers the components and variants of either a whole project or a single document.
 * The constructor picks the component provider: multi-variant for a project, single-variant for a
 * document. Component and variant lists are cached under a lock. They are rebuilt after
 * InvalidateCache or any option change, or when the source needs compiling or its flattened
 * revision has moved. In flattened mode, Document compiles the project on demand, and Components
 * returns the existing cache while a compile is running. The harness lists are read from Document
 * only when it implements the harness manufacturing interface.
 */
namespace Melnotro.BOM.Repository;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Melnotro.BOM;
using Melnotro.Edp.Interfaces.HarnessInterfaces;

using DXP;
using RT_IntegratedLibrary;
using RT_Workspace;
using IComponent = RT_Workspace.IComponent;
using DesignateParametersMap = System.Collections.Generic.Dictionary<
    Melnotro.Edp.Interfaces.HarnessInterfaces.HarnessManufacturingDataWireParameters,
    string
>;

using CoveringParametersMap = System.Collections.Generic.Dictionary<
    Melnotro.Edp.Interfaces.HarnessInterfaces.HarnessManufacturingDataCoveringParameters,
    string
>;

using LabelParametersMap = System.Collections.Generic.Dictionary<
    Melnotro.Edp.Interfaces.HarnessInterfaces.HarnessManufacturingDataLabelParameters,
    string
>;


public sealed class BomRepository : IBomRepository
{
    /// <summary>
    /// Static: it is loaded on the first ModelTypeManager read and then shared by every repository.
    /// </summary>
    private static IModelTypeManager? modelTypeManager;

    /// <summary>
    /// A property change on these options reaches Options_PropertyChanged, which is wired in the
    /// parameterless constructor, and invalidates all caches.
    /// </summary>
    private readonly BomRepositoryOptions options = new();

    private readonly IDocument? pcbDocument;
    /// <summary>
    /// True only for non-multi-board projects. In that mode, Document yields the project's
    /// flattened document and never the stored document field.
    /// </summary>
    private readonly bool useFlattenDocument;

    private readonly IBomRepositoryComponentProvider componentProvider;

    private readonly object cacheLock = new();

    // (VM) Note: for project-level documents we must put/get this document on every access,
    // otherwise it may become invalid if a project document (schematic) was closed/reopened.
    private IDocument? document;
    /// <summary>
    /// Revision id recorded on the last flattened Document read. IsFlattenDocumentChanged compares
    /// the project's current flattened revision against it to decide whether the caches are stale.
    /// </summary>
    private string flattenDocumentObjectRevisionId = string.Empty;

    private List<IBomRepositoryComponent>? componentsCache;
    private List<string>? variantsCache;
    /// <summary>
    /// InvalidateCache clears these flags. A list is rebuilt on its next read when its flag is
    /// false, the list is null, or NeedUpdateFromDocument is true.
    /// </summary>
    private bool componentsCacheValid;
    private bool variantsCacheValid;

    /// <summary>
    /// Set only around Project.Compile inside Document. It is volatile so that reads on other
    /// threads see the current value.
    /// </summary>
    private volatile bool inCompilation;

    /// <summary>
    /// Handle from WorkspaceDocumentKeeper. The Project property resolves it on every read instead
    /// of holding the project object.
    /// </summary>
    private WorkspaceDocumentKeeper.DocumentHandle? projectHandle;

    /// <summary>
    /// Both project and document constructors chain here, so the helpers and the options
    /// subscription exist before any source-specific setup.
    /// </summary>
    public BomRepository()
    {
        AnalyticsMonitor = new AnalyticsMonitor();
        Logger = new Logger();
        SupplierDataProvider = new SupplierDataProvider(this);
        DocumentRevisions = new VcsDocumentRevisions(this);

        options.PropertyChanged += Options_PropertyChanged;
    }

    /// <summary>
    /// For a multi-board project, the first MultiBoardAssembly logical document becomes the stored
    /// document, and its owning project becomes Project (the given project is the fallback).
    /// Otherwise flattened mode is used, and the kind is harness layout for harness projects and
    /// SCH for all others. In both cases the document name and path are copied from the project.
    /// </summary>
    public BomRepository(IProject project, IDocument? pcbDocument = null)
        : this()
    {
        var isMultiboardAssembly = project.DM_GetDefaultPcbType() == "MultiBoardAssembly";
        var isHarness = project.DM_ObjectKind() == TWorkspaceObjectId.eIdProjectHarness;

        if (isMultiboardAssembly)
        {
            var mbAssemblyDocument = project
                .LogicalDocuments("MultiBoardAssembly")
                .FirstOrDefault();

            Project = mbAssemblyDocument?.DM_Project() ?? project;
            document = mbAssemblyDocument;
            this.pcbDocument = pcbDocument;
            useFlattenDocument = false;
            DocumentKind = "MultiBoardAssembly";
        }
        else
        {
            Project = project;
            document = null;
            this.pcbDocument = pcbDocument;
            useFlattenDocument = true;

            if (isHarness)
            {
                DocumentKind = "HarnessLayoutDrawing";
            }
            else
            {
                DocumentKind = "SCH";
            }
        }

        ProjectUniqueId = Project.GetUniqueId();
        ProjectFileName = Project.DM_ProjectFileName();
        ProjectFullPath = Project.DM_ProjectFullPath();
        DocumentFileName = ProjectFileName;
        DocumentFullPath = ProjectFullPath;
        PcbDocumentFileName = pcbDocument?.DM_FileName();
        componentProvider = new MultiVariantComponentProvider(this);
        // The lambda reads Project on each invocation, so database link lookups follow the handle
        // instead of a captured project object.
        DbLinkDataProvider = new DbLinkDataProvider(() => Project!);
    }

    /// <summary>
    /// If document is null, the project, file names and paths stay null and DocumentKind becomes
    /// "UNKNOWN". The single-variant provider is used here.
    /// </summary>
    public BomRepository(IDocument document, IDocument? pcbDocument = null)
        : this()
    {
        Project = document?.DM_Project();
        this.document = document;
        this.pcbDocument = pcbDocument;
        useFlattenDocument = false;
        ProjectUniqueId = Project?.GetUniqueId();
        ProjectFileName = Project?.DM_ProjectFileName();
        ProjectFullPath = Project?.DM_ProjectFullPath();
        DocumentFileName = document?.DM_FileName();
        DocumentFullPath = document?.DM_FullPath();
        DocumentKind = document?.DM_DocumentKind() ?? "UNKNOWN";
        PcbDocumentFileName = pcbDocument?.DM_FileName();
        componentProvider = new SingleVariantComponentProvider(this);
        DbLinkDataProvider = new DbLinkDataProvider(() => Project!);
    }

    /// <summary>
    /// False without a project. True when the project has no vault. Otherwise the answer is the
    /// vault's feature check for lifecycle.
    /// </summary>
    public bool IsComponentsLifecycleAllowed
    {
        get
        {
            if (Project == null)
            {
                return false;
            }

            var vault = Project.DM_Vault();
            if (vault == null)
            {
                // Project is not in vault
                return true;
            }

            return Utils.IsFeatureAllowed(vault, "Melnotro_AFS_Lifecycle");
        }
    }

    public string ProjectUniqueId { get; }

    public string? ProjectFileName { get; }

    public string? ProjectFullPath { get; }

    public string? ProjectVaultGUID => Project?.DM_VaultGUID();

    public bool IsMultiboardProject => Project?.DM_GetDefaultPcbType() == "MultiBoardAssembly";

    public bool IsHarnessProject
    {
        get
        {
            var project = Project;
            if (project == null)
            {
                return false;
            }

            return project.DM_ObjectKind() == TWorkspaceObjectId.eIdProjectHarness;
        }
    }

    public string? DocumentFileName { get; }

    public string? DocumentFullPath { get; }

    public string DocumentKind { get; }

    public string? PcbDocumentFileName { get; }


    /// <summary>
    /// Description of the variant chosen by ProjectVariant, or an empty string when none resolves.
    /// </summary>
    public string CurrentVariant => ProjectVariant?.DM_Description() ?? "";

    /// <summary>
    /// While compiling, the existing list (or an empty sequence) is returned without any staleness
    /// check. Otherwise a stale or missing list is rebuilt. The cached list instance itself is
    /// returned, so callers keep the same object until the next rebuild.
    /// </summary>
    public IEnumerable<IBomRepositoryComponent> Components
    {
        get
        {
            lock (cacheLock)
            {
                if (InCompilation)
                {
                    return componentsCache ?? Enumerable.Empty<IBomRepositoryComponent>();
                }

                if (componentsCache == null || componentsCacheValid == false || NeedUpdateFromDocument)
                {
                    componentsCache = GetComponents().ToList();
                    componentsCacheValid = true;
                }

                return componentsCache;
            }
        }
    }

    /// <summary>
    /// Uses the same staleness test as Components but without the compilation shortcut. GetVariants
    /// is materialized here, inside the lock.
    /// </summary>
    public IEnumerable<string> Variants
    {
        get
        {
            lock (cacheLock)
            {
                if (variantsCache == null || variantsCacheValid == false || NeedUpdateFromDocument)
                {
                    variantsCache = GetVariants().ToList();
                    variantsCacheValid = true;
                }

                return variantsCache;
            }
        }
    }

    public IBomSupplierDataProvider SupplierDataProvider { get; }

    public IBomRepositoryOptions Options => options;

    /// <summary>
    /// Only the validity flags are cleared; the lists stay in place, so Components can still return
    /// them during a compile. Document revisions and the database link cache are reset under the
    /// same lock.
    /// </summary>
    public void InvalidateCache()
    {
        lock (cacheLock)
        {
            componentsCacheValid = false;
            variantsCacheValid = false;
            DocumentRevisions.Invalidate();
            DbLinkDataProvider.InvalidateCache();
        }
    }

    /// <summary>
    /// True when this repository is running a compile through Document, or when the project itself
    /// reports a compile.
    /// </summary>
    public bool InCompilation => inCompilation || Project.InCompilation();

    public IAnalyticsMonitor AnalyticsMonitor { get; }

    public IVcsDocumentRevisions DocumentRevisions { get; }

    public ILogger Logger { get; }

    public void ClearDbCache()
    {
        DbLinkDataProvider.ClearDbCache();
    }

    /// <summary>
    /// The private setter is used only by the constructors. It registers the project with the
    /// keeper and stores the handle, and every read resolves that handle again.
    /// </summary>
    internal IProject? Project
    {
        get => WorkspaceDocumentKeeper.SingleInstance.GetProject(projectHandle);
        private set => projectHandle = WorkspaceDocumentKeeper.SingleInstance.KeepProject(value);
    }

    /// <summary>
    /// In flattened mode, the project is compiled when there is no flattened document or the
    /// project needs compiling. The document is then read again and its revision id recorded.
    /// inCompilation is reset in finally, even if Compile throws. In the other mode, the stored
    /// document is used, or fetched again through GetDocument when missing, and passed through
    /// Validate.
    /// </summary>
    internal IDocument? Document
    {
        get
        {
            if (useFlattenDocument)
            {
                if (Project == null)
                {
                    return null;
                }

                var flattenDoc = GetDocumentFlattened();
                if (flattenDoc == null || Project.NeedsCompile())
                {
                    inCompilation = true;
                    try
                    {
                        Project.Compile();
                    }
                    finally
                    {
                        inCompilation = false;
                    }

                    flattenDoc = GetDocumentFlattened();
                }

                flattenDocumentObjectRevisionId = flattenDoc?.DM_ObjectRevisionId() ?? string.Empty;
                return flattenDoc;
            }
            else
            {
                if (document == null)
                {
                    document = GetDocument();

                    if (document == null)
                    {
                        return null;
                    }
                }

                return document.Validate();
            }
        }
    }

    /// <summary>
    /// Refills the stored document only when it is null and the kind is MultiBoardAssembly, taking
    /// the project's first assembly document. Otherwise the stored value, possibly null, is
    /// returned.
    /// </summary>
    private IDocument? GetDocument()
    {
        if (document == null && String.Equals(DocumentKind, "MultiBoardAssembly", StringComparison.OrdinalIgnoreCase))
        {
            document = Project
                ?.LogicalDocuments("MultiBoardAssembly")
                .FirstOrDefault();
        }

        return document;
    }
    internal IDocument? PcbDocument => pcbDocument.Validate();

    internal IModelTypeManager ModelTypeManager =>
        modelTypeManager ??= EDP.Utils.LoadModelTypeManager();

    // (VM) Note: a bit ugly, but project variant can be invalidated if the project that hosts it was re-opened
    // (for example, if a file was removed from the project and then placed back)
    internal IProjectVariant? ProjectVariant
    {
        // Resolved again on every read: the project's current variant when UseCurrentVariant is
        // set, otherwise the variant named by VariantName.
        get
        {
            if (options.UseCurrentVariant)
            {
                return Project?.DM_CurrentProjectVariant();
            }

            return Project?.GetProjectVariant(options.VariantName);
        }
    }

    internal DbLinkDataProvider DbLinkDataProvider { get; }

    /// <summary>
    /// The index and variation go into the component unchanged, and the result is always wrapped in
    /// CachedRepositoryComponent.
    /// </summary>
    internal BaseRepositoryComponent CreateComponent(IComponent component, IComponent? pcbComponent, int index, IComponentVariation? variation = null)
    {
        var repositoryComponent = new RepositoryComponent(
            repository: this,
            component: component,
            pcbComponent: pcbComponent,
            index: index,
            variation: variation);
        return new CachedRepositoryComponent(repositoryComponent);
    }

    /// <summary>
    /// Flattened mode is stale when the project needs compiling or the flattened revision differs
    /// from the recorded one. Document mode is stale only when the stored or assembly document
    /// reports that it needs compiling; a null document counts as up to date.
    /// </summary>
    private bool NeedUpdateFromDocument
    {
        get
        {
            if (useFlattenDocument)
            {
                return Project.NeedsCompile() || IsFlattenDocumentChanged;
            }
            else
            {
                var document = GetDocument();
                return document?.NeedsCompile() == true;
            }
        }
    }

    private bool IsFlattenDocumentChanged
    {
        get
        {
            var flattenDocObjectRevisionId = Project?.DM_DocumentFlattened()?.DM_ObjectRevisionId() ?? string.Empty;
            return !flattenDocObjectRevisionId.Equals(flattenDocumentObjectRevisionId);
        }
    }

    private IEnumerable<IBomRepositoryComponent> GetComponents() => componentProvider.GetComponents();

    /// <summary>
    /// Deferred iterator that runs when Variants calls ToList. It yields nothing without a project
    /// and otherwise yields one description per project variant, in project order.
    /// </summary>
    private IEnumerable<string> GetVariants()
    {
        if (Project is null)
        {
            yield break;
        }

        foreach (IProjectVariant projectVariant in Project.ProjectVariants())
        {
            yield return projectVariant.DM_Description();
        }
    }

    private void Options_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        InvalidateCache();
    }

    private IDocument? GetDocumentFlattened()
    {
        // For harness layout drawings the project is cast to IHarnessProject and its flattened
        // harness document is used. Every other kind uses the general flattened document.
        if (String.Equals(DocumentKind, "HarnessLayoutDrawing", StringComparison.OrdinalIgnoreCase))
        {
            return (Project as IHarnessProject)!.DM_HarnessDocumentFlattened();
        }

        return Project!.DM_DocumentFlattened();
    }

    /// <summary>
    /// multipleLayouts is false and an empty list is returned when Document does not implement the
    /// harness interface, and the same happens when Document is null. Reading Document can trigger
    /// a project compile in flattened mode.
    /// </summary>
    public List<DesignateParametersMap> GetWiringList(out bool multipleLayouts)
    {
#pragma warning disable CS0618 // Type or member is obsolete
        if (Document is not IHarnessManufacturingDataSource harnessDataSource)
#pragma warning restore CS0618 // Type or member is obsolete
        {
            multipleLayouts = false;
            return new List<DesignateParametersMap>();
        }
        
        return harnessDataSource.GetWiresList(out multipleLayouts);
    }

    /// <summary>
    /// Follows the same pattern as GetWiringList: an empty list is returned when Document lacks the
    /// harness interface.
    /// </summary>
    public List<CoveringParametersMap> GetCoveringList()
    {
#pragma warning disable CS0618 // Type or member is obsolete
        if (Document is not IHarnessManufacturingDataSource harnessDataSource)
#pragma warning restore CS0618 // Type or member is obsolete
        {
            return new List<CoveringParametersMap>();
        }
        
        return harnessDataSource.GetCoveringsList();
    }

    /// <summary>
    /// Label rows come from the same harness source, with an empty list as the fallback.
    /// </summary>
    public List<LabelParametersMap> GetLabelList()
    {
#pragma warning disable CS0618 // Type or member is obsolete
        if (Document is not IHarnessManufacturingDataSource harnessDataSource)
#pragma warning restore CS0618 // Type or member is obsolete
        {
            return new List<LabelParametersMap>();
        }
        
        return harnessDataSource.GetLabelsList();
    }
}
