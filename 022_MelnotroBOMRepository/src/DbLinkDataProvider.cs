/*
 * Finds the database table entry for a component. It first resolves the component's library, then
 * queries database link documents. The project's database link document and the list of available
 * database libraries are each loaded lazily, on first use. InvalidateCache resets both, so lookups
 * reuse the opened documents until the next invalidation. Documents already open in the client are
 * reused; otherwise they are opened.
 */
namespace Melnotro.BOM.Repository;

using System;
using System.Collections.Generic;
using Melnotro.BOM;
using Melnotro.Edp.Interfaces.HarnessInterfaces;

using DXP;

using RT_IntegratedLibrary;
using RT_Library;
using RT_Workspace;

internal sealed class DbLinkDataProvider
{
    /// <summary>
    /// Static: it is loaded on the first IntegratedLibraryManager read and shared by all instances.
    /// While it is null, library resolution is skipped.
    /// </summary>
    private static IIntegratedLibraryManager? integratedLibraryManager;
    /// <summary>
    /// Invoked on each lazy load, so the project current at that moment is used.
    /// </summary>
    private readonly Func<IProject> getProject;
    /// <summary>
    /// These null! placeholders are replaced by InvalidateCache in the constructor before any read.
    /// </summary>
    private Lazy<IDatabaseLinkDocument?> databaseLink = null!;
    private Lazy<IEnumerable<IDatabaseLibDocument>> databaseLibraries = null!;

    public DbLinkDataProvider(Func<IProject> projectProvider)
    {
        getProject = projectProvider;
        InvalidateCache();
    }

    private static IIntegratedLibraryManager? IntegratedLibraryManager =>
        integratedLibraryManager ??= EDP.Utils.LoadIntegratedLibraryManager();

    private IDatabaseLinkDocument? DatabaseLink => databaseLink.Value;

    private IEnumerable<IDatabaseLibDocument> DatabaseLibraries => databaseLibraries.Value;

    /// <summary>
    /// Returns null for a null project or a "Free Documents" project. Otherwise the first
    /// DATABASELINK logical document is fetched from the client or opened; later ones are ignored.
    /// The result is null if the opened document is not a database link.
    /// </summary>
    private static IDatabaseLinkDocument? GetDatabaseLink(IProject? project)
    {
        if (project == null)
        {
            return null;
        }

        if (string.Equals(project.DM_ObjectKindString(), "Free Documents", StringComparison.OrdinalIgnoreCase))
        {
            return null;
        }

        int logicalDocumentsCount = project.DM_LogicalDocumentCount();
        for (int i = 0; i < logicalDocumentsCount; i++)
        {
            IDocument logicalDocument = project.DM_LogicalDocuments(i);
            if (logicalDocument?.DM_DocumentKind() == "DATABASELINK")
            {
                var documentPath = logicalDocument.DM_FullPath();
                var document = GlobalVars.Client.GetDocumentByPath(documentPath);
                document ??= GlobalVars.Client.OpenDocument("DATABASELINK", documentPath);
                return document as IDatabaseLinkDocument;
            }
        }

        return null;
    }

    /// <summary>
    /// Builds a new list on each call and returns it empty when there is no library manager. Each
    /// available library path is resolved with an empty design item id. A library is kept only when
    /// its kind is DATABASELIB and the document implements IDatabaseLibDocument.
    /// </summary>
    private static IEnumerable<IDatabaseLibDocument> GetDatabaseLibraries()
    {
        var docLibs = new List<IDatabaseLibDocument>();
        if (IntegratedLibraryManager == null)
        {
            return docLibs;
        }

        int count = IntegratedLibraryManager.AvailableLibraryCount();
        for (int i = 0; i < count; i++)
        {
            string libPath = IntegratedLibraryManager.AvailableLibraryPath(i);
            TLibIdentifierKind kind = EdpUtils.GetLibIdentifierKindFromIdentifier(libPath);

            if (IntegratedLibraryManager.FindLibraryInformation(
                kind,
                libPath,
                "",
                out string? documentPath,
                out _))
            {
                if (GlobalVars.Client.GetDocumentKindFromDocumentFileName(documentPath, false) == "DATABASELIB")
                {
                    var document = GlobalVars.Client.GetDocumentByPath(documentPath) ??
                        GlobalVars.Client.OpenDocument("DATABASELIB", documentPath);

                    if (document is IDatabaseLibDocument databaseDoc)
                    {
                        docLibs.Add(databaseDoc);
                    }
                }
            }
        }

        return docLibs;
    }

    public void ClearDbCache()
    {
        foreach (var dbLib in DatabaseLibraries)
        {
            (dbLib as IDatabaseLinkDocument)?.ClearDbCache();
        }
    }

    /// <summary>
    /// canceled is passed by reference to each lookup and checked after it; once set, the method
    /// returns null at once and does not try the remaining sources.
    /// </summary>
    public ITableLink? GetTableForPart(IComponent component, IComponentVariation? variation, ref bool canceled)
    {
        var partProperties = component as IPartProperties;
        string? libIdentifier = partProperties?.DM_LibraryIdentifier();
        string? designItemId = partProperties?.DM_DesignItemID();
        TLibIdentifierKind kind = partProperties?.DM_LibIdentifierKind() ?? TLibIdentifierKind.eLibIdentifierKind_HasNoLibIdentifier;

        // A missing identifier is computed from the source library name and the component's
        // "Table" parameter, using the kind that name implies.
        if (string.IsNullOrEmpty(libIdentifier))
        {
            string sourceLibraryName = component.DM_SourceLibraryName();
            if (!string.IsNullOrEmpty(sourceLibraryName))
            {
                kind = EdpUtils.GetLibIdentifierKindFromIdentifier(sourceLibraryName);
                libIdentifier = EdpUtils.CalculateLibraryIdentifier(kind, sourceLibraryName, component.DM_GetStringParameterValue("Table"));
            }
        }

        string libPath, libTableName;
        // If the manager, the identifier or the design item id is missing, or resolution fails,
        // the path and table are blanked. This sends the lookup to the project's database link
        // below.
        if (IntegratedLibraryManager == null ||
            string.IsNullOrEmpty(libIdentifier) ||
            string.IsNullOrEmpty(designItemId) ||
            !IntegratedLibraryManager.FindLibraryInformation(
                kind,
                libIdentifier,
                designItemId,
                out libPath,
                out libTableName))
        {
            libPath = "";
            libTableName = "";
        }

        // Without a table name, only the project's database link is queried; the available
        // libraries are never consulted.
        if (string.IsNullOrWhiteSpace(libTableName))
        {
            var tableLink = DatabaseLink?.LookUpValues_Comp(component, variation, ref canceled);
            return canceled ? null : tableLink;
        }

        // The resolved library document is tried first. Its document kind comes from the path, and
        // a result is used only if the document is a database link.
        var dbLink = GlobalVars.Client.GetDocumentByPath(libPath) as IDatabaseLinkDocument;
        dbLink ??= GlobalVars.Client.OpenDocument(GlobalVars.Client.GetDocumentKindFromDocumentPath(libPath), libPath) as IDatabaseLinkDocument;

        if (dbLink != null)
        {
            var table = dbLink.LookUpValues_Comp(component, variation, ref canceled);

            if (canceled)
            {
                return null;
            }

            if (table != null)
            {
                return table;
            }
        }

        // Falls back to the other available libraries in order, skipping the one whose file name
        // equals libPath case-insensitively; the first non-null table wins.
        foreach (var dbLib in DatabaseLibraries)
        {
            if (!dbLib.GetFileName().Equals(libPath, StringComparison.OrdinalIgnoreCase))
            {
                var table = (dbLib as IDatabaseLinkDocument)?.LookUpValues_Comp(component, variation, ref canceled);
                if (canceled)
                {
                    return null;
                }

                if (table != null)
                {
                    return table;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Replacing the Lazy wrappers drops the previously loaded documents from this provider, and
    /// the next read loads them again. The default Lazy mode runs each loader once, even when
    /// several threads read at the same time.
    /// </summary>
    public void InvalidateCache()
    {
        databaseLink = new Lazy<IDatabaseLinkDocument?>(() => GetDatabaseLink(getProject.Invoke()));
        databaseLibraries = new Lazy<IEnumerable<IDatabaseLibDocument>>(GetDatabaseLibraries);
    }
}
