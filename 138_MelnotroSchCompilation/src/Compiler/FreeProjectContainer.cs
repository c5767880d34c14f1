/*
 * Serves free documents, schematics handled outside any loaded project, through the
 * project-container interface. Three case-insensitive maps, keyed by file path, file name and
 * unique id, link strings to lazily built document adapters.
 * FreeProjectCompiler.RequestCompilation builds new maps and hands them over through
 * UpdateDocumentsMap. SetProjectWatcher must run first, because it creates that compiler from the
 * watcher's current project data; until then Compiler returns null. Lookups return the adapter's
 * Value, so an adapter is only built the first time someone asks for it. Most other members return
 * fixed answers: no variants, project not loaded, compiles report success, and physical, flattened
 * and violation queries come back empty or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Adapters;
using Melnotro.Sch.Compilation.Interfaces;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.ProjectUtils;
using Melnotro.Sch.Core.ProjectUtils.Models;
using Melnotro.Sch.SignalCreator.ProjectUtils;
using Melnotro.Sch.Interfaces.Core;
using Melnotro.Sch.Core.DesignUtils;
using Melnotro.Sch.Core.Interfaces;

using EA.EAServer;
using RT_ClientServerInterface;
using RT_SafeInterfaceList;
using RT_Workspace;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Core.Model.ConsistencyStrategy;
using IServiceManager = Melnotro.Sch.Core.Interfaces.IServiceManager;

namespace Melnotro.Sch.Compilation.Compiler
{
    /// <summary>
    /// Project container for free documents. Implements subset of <see cref="IProjectContainer"/> needed to discharge
    /// responsibilities of now obsolete <c>FreeDocumentsManager</c>.
    /// Uses <see cref="FreeProjectCompiler"/> as it's compilation strategy (each time this container is being updated
    /// with the latest <see cref="ProjectData"/> model taken from <see cref="ProjectChangesWatcher"/> it's updated
    /// also with new compilation strategy). 
    /// </summary>
    public class FreeProjectContainer : ProjectContainerBase
    {
        /// <summary>
        /// One shared empty array. Variants returns this same instance on every call, so no
        /// allocation happens per query.
        /// </summary>
        private static readonly IReadOnlyList<ProjectVariant> EmptyVariants = Array.Empty<ProjectVariant>();

        /// <summary>
        /// Holds one entry per schematic, keyed by full file path with case ignored. It starts
        /// empty, so before the first compilation every path lookup returns null and GetDocuments
        /// yields nothing.
        /// </summary>
        private Dictionary<string, Lazy<DocumentLogicalAdapter>> freeDocsPathMap =
            new Dictionary<string, Lazy<DocumentLogicalAdapter>>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Keyed by file name only. When two schematics share a name (case ignored),
        /// RequestCompilation keeps only the first one it enumerated, so a name lookup can never
        /// reach the second.
        /// </summary>
        private Dictionary<string, Lazy<DocumentLogicalAdapter>> freeDocsNamesMap =
            new Dictionary<string, Lazy<DocumentLogicalAdapter>>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Keyed by document unique id. As with names, the first schematic seen wins on a duplicate
        /// id, and later ones are reachable only by path.
        /// </summary>
        private Dictionary<string, Lazy<DocumentLogicalAdapter>> freeDocsUniqueIdsMap =
            new Dictionary<string, Lazy<DocumentLogicalAdapter>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Stays null until SetProjectWatcher runs. It is replaced on every later call to
        /// SetProjectWatcher.
        /// </summary>
        private FreeProjectCompiler freeProjectCompiler;

        /// <inheritdoc />
        public override IReadOnlyList<ProjectVariant> Variants => EmptyVariants;

        /// <inheritdoc />
        public override ProjectVariantId CurrentProjectVariantId => ProjectVariantId.NoVariations;

        /// <inheritdoc />
        public override bool IsProjectLoaded => false;

        /// <inheritdoc />
        public override ICompiler Compiler { get { return freeProjectCompiler; } }

        /// <inheritdoc />
        public override ProjectState ProjectState => ProjectState.eOpen;

        /// <inheritdoc />
        public override void SetProjectWatcher(ProjectChangesWatcher projectWatcher)
        {
            // The base watcher is set before the compiler is created. The new compiler then keeps
            // the ProjectData instance the watcher returns at this moment, and each
            // RequestCompilation copies that instance.
            base.SetProjectWatcher(projectWatcher);
            freeProjectCompiler = new FreeProjectCompiler(projectWatcher.GetProjectData(), this);
        }

        /// <summary>
        /// Swaps in the three dictionaries by reference rather than copying them.
        /// RequestCompilation builds new ones on every call, so after the swap the container owns
        /// them, and old maps are simply dropped.
        /// </summary>
        public void UpdateDocumentsMap(Dictionary<string, Lazy<DocumentLogicalAdapter>> freeDocsPathMap, 
            Dictionary<string, Lazy<DocumentLogicalAdapter>> freeDocsNamesMap,
            Dictionary<string, Lazy<DocumentLogicalAdapter>> freeDocsUniqueIdsMap)
        {
            this.freeDocsPathMap = freeDocsPathMap;
            this.freeDocsNamesMap = freeDocsNamesMap;
            this.freeDocsUniqueIdsMap = freeDocsUniqueIdsMap;
        }

        /// <inheritdoc />
        public override IDocument GetDocumentByPath(string documentFilePath)
        {
            // A null argument becomes an empty string because Dictionary throws on a null key. On
            // a miss, TryGetValue leaves adapter null, so the method returns null. On a hit, the
            // first Value access runs UDMUtils.CreateFreeDocumentLogicalAdapter, and later calls
            // reuse that same adapter.
            freeDocsPathMap.TryGetValue(documentFilePath ?? string.Empty, out var adapter);
            return adapter?.Value;
        }

        /// <inheritdoc />
        public override IDocument GetDocumentByName(string documentFileName)
        {
            // Same lazy lookup as by path, but only the first schematic with a given file name can
            // be returned.
            freeDocsNamesMap.TryGetValue(documentFileName ?? string.Empty, out var adapter);
            return adapter?.Value;
        }

        /// <inheritdoc />
        public override IDocument GetDocumentByDocumentId(string documentUniqueId)
        {
            // Same lazy lookup, keyed by the document's unique id.
            freeDocsUniqueIdsMap.TryGetValue(documentUniqueId ?? string.Empty, out var adapter);
            return adapter?.Value;
        }

        /// <inheritdoc />
        public override IDocument GetTopLevelLogicalDocument() => null;

        /// <inheritdoc />
        public override IDocument GetScrapDocument(string documentFilePath)
        {
            // A scrap document is just the schematic at that path in the free-documents map, so it
            // shares the adapter instance with GetDocumentByPath.
            return GetDocumentByPath(documentFilePath ?? string.Empty);
        }

        /// <inheritdoc />
        public override IDocument GetPhysicalDocument(int index) => null;

        /// <inheritdoc />
        public override int GetPhysicalDocumentsCount() => default;

        /// <inheritdoc />
        public override IDocument GetTopLevelPhysicalDocument() => null;

        /// <inheritdoc />
        public override IDocument GetDocumentFlattened() => null;

        /// <inheritdoc />
        public override bool Compile(bool populateMessagesManager) => true;

        /// <inheritdoc />
        public override bool MainCompile(TCompileMode compileMode, IDocument specificDocument, bool forceCompile, bool showMessagePanel) => true;

        /// <inheritdoc />
        public override bool NeedsCompile() => false;

        /// <inheritdoc />
        public override bool IsInCompilationState() => false;

        /// <inheritdoc />
        public override void Validate()
        {
        }

        /// <inheritdoc />
        public override int GetViolationsCount() => default;

        /// <inheritdoc />
        public override IViolation GetViolation(int index) => null;

        /// <inheritdoc />
        public override void ClearViolations()
        {
        }

        /// <inheritdoc />
        public override void SetErrorLevels(TErrorKind errorKind, TErrorLevel errorLevel)
        {
        }

        /// <inheritdoc />
        public override object ReferenceObjectManager() => null;

        /// <inheritdoc />
        public override IEnumerable<Sch.Interfaces.Compilation.DDM.IDDMDocument> GetDocuments()
        {
            // Sorting and Select are deferred. The map held in the field at call time is
            // enumerated later, when the caller iterates. Iterating builds the adapter for every
            // schematic not yet built. Order follows the file paths under
            // AlphaNumericComparatorFast.
            return freeDocsPathMap.OrderBy(entry => entry.Key, AlphaNumericComparatorFast.Instance).Select(entry => entry.Value.Value);
        }

        /// <inheritdoc />
        public override string GetProjectFullPath() => "Free Documents";

        /// <inheritdoc />
        public override void AddMissingAutoCrossRefs()
        {
            // not applicable
        }

        /// <inheritdoc />
        public override TFlattenMode GetHierarchyModeForCompile() => TFlattenMode.TopChildren;

        /// <inheritdoc />
        public override void SetConnectedNetsColor(INet net, uint color)
        {
            // not applicable
        }

        /// <inheritdoc />
        public override void SetConnectedNetsColor(ISafeInterfaceList nets, uint color)
        {
            // not applicable
        }

        /// <inheritdoc />
        public override void SetErrorLevelsForConnections(TConnectionCode row, TConnectionCode column,
            TErrorLevel errorLevel)
        {
            // not applicable
        }

        /// <inheritdoc />
        public override bool SuspendContinuousCompilation() => true;

        /// <inheritdoc />
        public override bool ResumeContinuousCompilation() => true;

        /// <inheritdoc />
        public override uint GetNetColorByName(string netName) => 0x20000000u;

        /// <inheritdoc />
        public override void SetNetColorByName(string netName, uint color)
        {
            // not applicable
        }

        /// <inheritdoc />
        public override void ClearAllNetColors()
        {
            // not applicable
        }

        /// <inheritdoc />
        public override int GetNetInfosToExportCount() => default;

        /// <inheritdoc />
        public override string GetNetInfoToExport(int index) => null;

        /// <inheritdoc />
        public override IVirtualParametersManager GetVirtualParametersManager() => null;

        /// <inheritdoc />
        public override IAutomaticSheetsNumbers GetAutomaticSheetsNumbers() => null;

        /// <inheritdoc />
        public override bool ForceCompilationOnMainThread() => true;

        /// <inheritdoc />
        public override void GenerateSystemDataModel()
        {
            // not applicable
        }

        /// <inheritdoc />
        public override void ApplyChangesFromSystemDataModel()
        {
            // not applicable
        }

        /// <inheritdoc />
        public override void RegisterCompilationNotification(Action action, int projectVersion, CompileNotificationType type, ActionId actionId = ActionId.eCommonAction)
        {
            // not applicable
        }

        /// <inheritdoc />
        public override void RegisterUniqueIdMappings(IEnumerable<(int version, string projectFilePath, IReadOnlyList<UniqueIdMappingInfo> mappings)> uniqueIdMappings)
        {
        }

        /// <summary>
        /// The action is never invoked, whatever path is given.
        /// </summary>
        public override void ExecuteUsingSchematicBuilder(string schematicFilePath, Action<SchematicBuilder> action)
        {
            // not applicable
        }

        /// <summary>
        /// Callers receive null and must handle having no provider.
        /// </summary>
        public override IGetObjectsByPhysicalName GetObjectsByPhysicalNameProvider() => null;

        /// <inheritdoc />
        public override void SetProjectVariants(IReadOnlyList<ProjectVariant> projectVariants, bool requestCompilation)
        {
            // not applicable
        }

        /// <inheritdoc />
        public override bool NeedsFullCompilationBeforeClosure() => false;

        /// <summary>
        /// Does nothing, so harness refreshes leave the free-document maps unchanged.
        /// </summary>
        public override void NotifyAboutHarnessDefinitionsRefresh()
        {
            // not applicable
        }

        /// <summary>
        /// Does nothing; the maps are only rebuilt through RequestCompilation.
        /// </summary>
        public override void NotifyAboutHarnessFileRemoval(string harnessFilePath)
        {
            // not applicable
        }
    }
}
