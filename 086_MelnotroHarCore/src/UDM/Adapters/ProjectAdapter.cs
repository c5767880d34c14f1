/*
 * Presents a harness project to the workspace data model. It holds lazily built document adapters
 * under three keys (full path, file name and unique id) plus a flattened document, and answers
 * lookup, compile and violation queries over them. Compile builds the documents once, then
 * validates, writes error fields onto schematic objects and, when asked, refills the workspace
 * messages manager. All of these steps share one HarnessViolationsManager, and the violation
 * accessors read from it too. The flags isCompiled, isValidated and wereErrorLevelsModified decide
 * which steps rerun; ClearViolations and SetErrorLevels force the next Validate to run the checks
 * again.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Melnotro.Dxp.Interfaces.Sch.Compilation;
using Melnotro.Dxp.Interfaces.Sch.Engine;
using Melnotro.Har.Base.Interfaces;
using Melnotro.Har.Core.Compilation;
using Melnotro.Har.Core.Design;
using Melnotro.Har.Core.Extensions;
using Melnotro.Har.Core.Interfaces;
using Melnotro.Har.Core.UDM;
using Melnotro.Har.Core.Utils;
using Melnotro.Har.Core.Validation;
using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.Compilation;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using Melnotro.Sch.Interfaces.Core;
using Melnotro.Sch.Interfaces.Validation;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.UDM.AdaptersRepository;
using Melnotro.Sch.Layer2Base.Validation;
using Rt_UnifiedDataModel;
using Melnotro.Har.Core.Exceptions;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Har.Core.UDM.Adapters;
using Melnotro.Har.Core.UDM.AdaptersUtils;
using Point = Melnotro.Sch.Base.Geometry.Point;
using Melnotro.Edp.Interfaces.Sch.Compilation.Layer2;
using Melnotro.Edp.Interfaces.Library.Writer;
using Melnotro.Edp.Interfaces.Harness.Design;
using Melnotro.Har.Core.Design.ProjectCompiler;
using Melnotro.Sch.Interfaces.Core.PropagationAnnotation;
using NLog;
using Melnotro.Sch.Base.Interfaces;
using Melnotro.Har.Core.Design.ProjectCompiler.Interfaces;
using Melnotro.Har.Core.UDM.Compiler;
using Melnotro.Har.Core.UDM.Core;
using Melnotro.Sch.Base.QueryEngine;
using Melnotro.Dxp.Interfaces.Engine;
using Melnotro.Edp.Interfaces.Library.Service;
using Melnotro.Edp.Interfaces.Sch.Harness.Document;
using Melnotro.Sch.Base.Exceptions;
using Melnotro.Sch.Base.UDM;
using Melnotro.Sch.Base.UDM.ExtraObjects;
using Melnotro.Sch.Layer2Base.UDM.Interfaces;

namespace Melnotro.Har.Core.UDM.Adapters
{
    public class ProjectAdapter : IProjectAdapter
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Resolved once for the type. When no checker provider is registered this stays null and
        /// Validate then consumes an empty violation list.
        /// </summary>
        private static readonly IHarnessViolationsChecker ViolationsChecker = IoCProvider.ResolveOptional<IHarnessViolationsCheckerProvider>()?.GetViolationsChecker();

        /// <summary>
        /// Keyed by full document path. Compile, error-field population, the typed adapter getters
        /// and GetDocumentAdapters all walk this map, and each Lazy is built only when its Value is
        /// first read. Values may resolve to null, and Compile and error-field population skip
        /// those.
        /// </summary>
        private readonly Dictionary<string, Lazy<DocumentAdapter>> filePathToDocumentAdapterMap;
        /// <summary>
        /// File-name and unique-id keys are read only by GetDocumentAdapterByName and
        /// GetDocumentAdapterByDocumentId.
        /// </summary>
        private readonly Dictionary<string, Lazy<DocumentAdapter>> fileNameToDocumentAdapterMap;
        private readonly Dictionary<string, Lazy<DocumentAdapter>> uniqueIdToDocumentAdapterMap;
        /// <summary>
        /// Built on the first GetFlattenedDocumentAdapter call.
        /// </summary>
        private readonly Lazy<FlattenedDocumentAdapter> flattenedDocumentAdapterLazy;
        private readonly string topLevelDocumentFilePath;
        private readonly HarnessViolationsManager violationsManager;
        private readonly ViolationsConsumer violationsConsumer;
        private readonly ErrorReportingOptions errorReportingOptions;
        
        /// <summary>
        /// Set once every document has compiled without throwing. Nothing in this class resets it,
        /// so later Compile calls only revalidate.
        /// </summary>
        private bool isCompiled;
        /// <summary>
        /// True only while the document loop in Compile runs; IsInCompilationState reports it.
        /// </summary>
        private bool isInCompilationState;
        /// <summary>
        /// Together with wereErrorLevelsModified, this lets Validate skip rerunning the checks.
        /// ClearViolations clears it.
        /// </summary>
        private bool isValidated;
        /// <summary>
        /// Set by SetErrorLevels so that the next Validate reruns the checks with the changed
        /// levels even when the project is already validated.
        /// </summary>
        private bool wereErrorLevelsModified;

        public HarnessProject Project { get; }
        public HarnessProjectOptions ProjectOptions { get; }
        public IOriginalProjectProvider OrigProjectProvider { get; }

        /// <summary>
        /// This project's copy of the error reporting options (SetErrorLevels changes it), read by its
        /// violations manager.
        /// </summary>
        public ErrorReportingOptions ErrorReportingOptions => errorReportingOptions;

        public ProjectAdapter(
            HarnessProject project,
            HarnessProjectOptions projectOptions, 
            IOriginalProjectProvider origProjectProvider,
            Dictionary<string, Lazy<DocumentAdapter>> filePathToDocumentAdapterMap,
            Dictionary<string, Lazy<DocumentAdapter>> fileNameToDocumentAdapterMap,
            Dictionary<string, Lazy<DocumentAdapter>> uniqueIdToDocumentAdapterMap, 
            Lazy<FlattenedDocumentAdapter> flattenedDocumentAdapterLazy, 
            string topLevelDocumentFilePath)
        {
            Project = project;
            ProjectOptions = projectOptions;
            OrigProjectProvider = origProjectProvider;

            this.filePathToDocumentAdapterMap = filePathToDocumentAdapterMap;
            this.fileNameToDocumentAdapterMap = fileNameToDocumentAdapterMap;
            this.uniqueIdToDocumentAdapterMap = uniqueIdToDocumentAdapterMap;
            this.flattenedDocumentAdapterLazy = flattenedDocumentAdapterLazy;
            this.topLevelDocumentFilePath = topLevelDocumentFilePath;
            // Created after the maps are stored because the manager receives this adapter.
            violationsManager = new HarnessViolationsManager(this);
            violationsConsumer = new ViolationsConsumer();
            // A new options object built from the project's options. If
            // ProjectOptions.ErrorReportingOptions is not an ErrorReportingOptions, the cast
            // passes null.
            errorReportingOptions = new ErrorReportingOptions(ProjectOptions.ErrorReportingOptions as ErrorReportingOptions);
        }

        public RT_Workspace.IUnifiedDataModel GetDataModel()
        {
            var sumProject = OrigProjectProvider.OriginalProject;
            // Returns null when no original project is available.
            return sumProject?.DM_DataModel();
        }

        public bool Compile(bool populateMessagesManager)
        {
            Logger.Trace("(V{0}) ProjectAdapter.Compile ({1} - PopulateMessagesManager:{2})", Project.Version, Project.ProjectFilePath, populateMessagesManager);
            // Callers of this public overload always get the message panel shown.
            return Compile(populateMessagesManager, true);
        }

        public bool MainCompile(global::RT_Workspace.TCompileMode compileMode, global::RT_Workspace.IDocument specificDocument, bool forceCompile, bool showMessagePanel)
        {
            Logger.Trace("(V{0}) ProjectAdapter.MainCompile ({1} - CompileMode:{2}, SpecificDocument:{3}, ForceCompile:{4}, ShowMessagePanel:{5})", Project.Version, Project.ProjectFilePath, compileMode, specificDocument, forceCompile, showMessagePanel);
            // A single-document compile happens only when a document is named. Every other mode,
            // and any document that can't be resolved to an adapter, falls back to the
            // whole-project compile.
            if (compileMode == global::RT_Workspace.TCompileMode.eCompile_Document && specificDocument != null)
            {
                var documentAdapter = specificDocument as DocumentAdapter;
                // A document that isn't one of this project's adapters is looked up by its full
                // path, but only when its kind is harness project design or workspace.
                if (documentAdapter == null && specificDocument.DM_ObjectKind().OneOf(global::RT_Workspace.TWorkspaceObjectId.eIdProjectHarnessDesign, global::RT_Workspace.TWorkspaceObjectId.eIdWorkspace))
                    documentAdapter = GetDocumentAdapterByPath(specificDocument.DM_FullPath());
                if (documentAdapter != null)
                    return documentAdapter.DM_Compile();
            }
            return Compile(true, showMessagePanel);
        }

        private bool Compile(bool populateMessagesManager, bool showMessagePanel)
        {
            // Documents are compiled only the first time; later calls go straight to validation.
            if (!isCompiled)
            {
                isInCompilationState = true;
                try
                {
                    foreach (var documentAdapterLazy in this.filePathToDocumentAdapterMap.Values)
                    {
                        var documentAdapter = documentAdapterLazy.Value;
                        // Reading Value builds each lazy adapter, and null adapters are skipped.
                        documentAdapter?.DM_Compile();
                    }
                    // Reached only when no document compile threw, so a failure leaves the project
                    // still needing a compile.
                    isCompiled = true;
                }
                finally
                {
                    // Cleared even when a document compile throws.
                    isInCompilationState = false;
                }
            }

            // Validation must come first because the next two steps read the violations it stores
            // in the manager.
            Validate();
            PopulateSchematicObjectsErrorFields();
            if (populateMessagesManager)
                PopulateMessagesManager(showMessagePanel);

            // Returns true on every path that doesn't throw.
            return true;
        }

        private void PopulateSchematicObjectsErrorFields()
        {
            Logger.Trace("(V{0}) ProjectAdapter.PopulateSchematicObjectsErrorFields ({1})", Project.Version, Project.ProjectFilePath);
            foreach (var documentAdapterLazy in this.filePathToDocumentAdapterMap.Values)
            {
                var documentAdapter = documentAdapterLazy.Value;
                // Only documents whose original state is Valid or Damaged get error fields;
                // documents in any other state are skipped.
                if (documentAdapter != null && documentAdapter.Document.OriginalState.OneOf(HarnessDocumentState.Valid, HarnessDocumentState.Damaged))
                    violationsManager.PopulateSchematicObjectsErrorFields(documentAdapter.DM_FullPath());
            }
        }

        private void PopulateMessagesManager(bool showMessagePanel)
        {
            Logger.Trace("(V{0}) ProjectAdapter.PopulateMessagesManager ({1} - ShowMessagePanel:{2})", Project.Version, Project.ProjectFilePath, showMessagePanel);
            var workspace = IoCProvider.ResolveOptional<RT_Workspace.IWorkspace>();
            // With no workspace registered there is no messages manager, so nothing is shown.
            if (workspace == null)
                return;

            using (var messagesManager = new ComWrapperExt<RT_ClientServerInterface.IDXPMessagesManager>(workspace.DM_MessagesManager(), workspace, false))
            {
                // The manager is cleared before being refilled so that this run's violations
                // replace earlier ones.
                violationsManager.ClearMessagesManager(messagesManager.Value);
                violationsManager.PopulateMessagesManager(messagesManager.Value, showMessagePanel);
            }
        }

        public bool NeedsCompile()
        {
            Logger.Trace("(V{0}) ProjectAdapter.NeedsCompile ({1}): {2}", Project.Version, Project.ProjectFilePath, !isCompiled);
            return !isCompiled;
        }

        public bool IsInCompilationState()
        {
            Logger.Trace("(V{0}) ProjectAdapter.IsInCompilationState ({1}): {2}", Project.Version, Project.ProjectFilePath, isInCompilationState);
            return isInCompilationState;
        }

        public void Validate()
        {
            Logger.Trace("(V{0}) ProjectAdapter.Validate ({1})", Project.Version, Project.ProjectFilePath);
            // Example: two Compile calls with no SetErrorLevels or ClearViolations between them
            // run the checks once.
            if (isValidated && !wereErrorLevelsModified)
                return;

            var stopwatch = Stopwatch.StartNew();

            // With no checker the list is empty, and it is still passed to the consumer.
            var violations = ViolationsChecker?.Run(this, HarnessViolationsUtils.DefaultChecksTypes, errorReportingOptions, 1000) ?? Enumerable.Empty<IViolationBase>();
            violationsConsumer.Consume(violations, violationsManager, true);

            Logger.Info("(V{0}) ({1:s\\.fff} s) Harness ERC/DRC for the {2} project completed.", Project.Version, stopwatch.Elapsed, Project.ProjectFilePath);

            // The flags are set only after the checks and consumption finish, so if the checker
            // throws, the next call validates again.
            isValidated = true;
            wereErrorLevelsModified = false;
        }

        public DocumentAdapter GetDocumentAdapterByPath(string documentFilePath)
        {
            Logger.Trace("(V{0}) ProjectAdapter.GetDocumentAdapterByPath ({1} - DocumentFilePath:{2})", Project.Version, Project.ProjectFilePath, documentFilePath);
            // A null path is replaced before the lookup because Dictionary.TryGetValue throws on a
            // null key. A missing key returns null.
            return filePathToDocumentAdapterMap.TryGetValue(documentFilePath ?? string.Empty, out var documentAdapterLazy) ? documentAdapterLazy.Value : null;
        }

        public DocumentAdapter GetDocumentAdapterByName(string documentFileName)
        {
            Logger.Trace("(V{0}) ProjectAdapter.GetDocumentAdapterByName ({1} - DocumentFileName:{2})", Project.Version, Project.ProjectFilePath, documentFileName);
            // Same null-key guard and null result as the lookup by path.
            return fileNameToDocumentAdapterMap.TryGetValue(documentFileName ?? string.Empty, out var documentAdapterLazy) ? documentAdapterLazy.Value : null;
        }

        public DocumentAdapter GetDocumentAdapterByDocumentId(string documentUniqueId)
        {
            Logger.Trace("(V{0}) ProjectAdapter.GetDocumentAdapterByDocumentId ({1} - DocumentUniqueId:{2})", Project.Version, Project.ProjectFilePath, documentUniqueId);
            // Same null-key guard and null result as the lookup by path.
            return uniqueIdToDocumentAdapterMap.TryGetValue(documentUniqueId ?? string.Empty, out var documentAdapterLazy) ? documentAdapterLazy.Value : null;
        }

        public DocumentAdapter GetTopLevelDocumentAdapter()
        {
            Logger.Trace("(V{0}) ProjectAdapter.GetTopLevelDocumentAdapter ({1})", Project.Version, Project.ProjectFilePath);
            // Returns null when the stored top-level path isn't a key in the path map.
            return GetDocumentAdapterByPath(topLevelDocumentFilePath);
        }

        public IEnumerable<WiringDiagramAdapter> GetWiringDiagramAdapters()
        {
            // Evaluation is deferred: each enumeration forces every lazy adapter, and the type
            // test also drops null adapters. The order follows the dictionary, not the sorted
            // order of GetDocumentAdapters.
            return filePathToDocumentAdapterMap.Values
                .Select(documentAdapterLazy => documentAdapterLazy.Value)
                .Where(documentAdapter => documentAdapter is WiringDiagramAdapter)
                .Cast<WiringDiagramAdapter>();
        }

        public IEnumerable<LayoutDrawingAdapter> GetLayoutDrawingAdapters()
        {
            // Same as GetWiringDiagramAdapters, but filtered to layout drawings.
            return filePathToDocumentAdapterMap.Values
                .Select(documentAdapterLazy => documentAdapterLazy.Value)
                .Where(documentAdapter => documentAdapter is LayoutDrawingAdapter)
                .Cast<LayoutDrawingAdapter>();
        }

        public IEnumerable<DocumentAdapter> GetDocumentAdapters()
        {
            // Sorted by path key with AlphaNumericComparatorFast. Null adapter values are not
            // filtered out here.
            return filePathToDocumentAdapterMap
                .OrderBy(entry => entry.Key, AlphaNumericComparatorFast.Instance)
                .Select(entry => entry.Value.Value);
        }

        public FlattenedDocumentAdapter GetFlattenedDocumentAdapter()
        {
            Logger.Trace("(V{0}) ProjectAdapter.GetFlattenedDocumentAdapter ({1})", Project.Version, Project.ProjectFilePath);
            var flattenedDocumentAdapter = flattenedDocumentAdapterLazy.Value;
            // The flattened document is compiled on every fetch, not only the first; a null value
            // is returned as is.
            flattenedDocumentAdapter?.DM_Compile();
            return flattenedDocumentAdapter;
        }

        public int GetViolationsCount()
        {
            Logger.Trace("(V{0}) ProjectAdapter.GetViolationsCount ({1})", Project.Version, Project.ProjectFilePath);
            // Counts what the last Validate stored; it does not trigger validation.
            return violationsManager.GetViolations().Count;
        }

        public global::RT_Workspace.IViolation GetViolation(int index)
        {
            Logger.Trace("(V{0}) ProjectAdapter.GetViolation ({1} - Index:{2})", Project.Version, Project.ProjectFilePath, index);
            // Index range checking is left to the violations manager.
            return violationsManager.GetViolation(index);
        }

        public void ClearViolations()
        {
            Logger.Trace("(V{0}) ProjectAdapter.ClearViolations ({1})", Project.Version, Project.ProjectFilePath);
            violationsManager.ClearViolations();
            // Reset so that the next Validate, for example through Compile, runs the checks again.
            isValidated = false;
        }

        public void SetErrorLevels(global::RT_Workspace.TErrorKind errorKind, global::RT_ClientServerInterface.TErrorLevel errorLevel)
        {
            Logger.Trace("(V{0}) ProjectAdapter.SetErrorLevels ({1} - ErrorKind:{2}, ErrorLevel:{3})", Project.Version, Project.ProjectFilePath, errorKind, errorLevel);
            // Changes only this adapter's options object. The new levels take effect at the next
            // Validate, which the flag below forces.
            errorReportingOptions.SetErrorLevel(errorKind, errorLevel);
            wereErrorLevelsModified = true;
        }
    }
}
