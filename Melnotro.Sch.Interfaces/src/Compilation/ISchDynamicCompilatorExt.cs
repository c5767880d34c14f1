/*
 * Declares the widest contract of the schematic dynamic compilation on top of the base change
 * watcher, keyed throughout by project and document full paths as strings. Callers use it in two
 * ways: they query it for ownership, the active project and document, the DDM project, violations,
 * command managers and extractors, and they report workspace events to it through void
 * notification methods. Several notifications come as overload pairs that take different inputs
 * for the same event, so implementers must keep both overloads in step.
 */
using System.Collections.Generic;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Interfaces.Validation;
using RT_Workspace;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.Interfaces.Compilation
{
    /// <summary>
    /// The dynamic compilation of the schematic projects, as the data model, the editor and the
    /// compiler's notifications drive it: the project a document belongs to and the active project and
    /// document, command managers for a document (with the router when routing is asked for), the
    /// spatial analysis of a document, refreshes of the open documents, and the workspace's project,
    /// document and library events it follows. The project's DDM project and violations manager
    /// are the compilation part's (138's DynamicCompilerChangesWatcher implements it).
    /// </summary>
    public interface ISchDynamicCompilatorExt : ISchDynamicCompilator
    {
        string GetOwnerProjectPath(string documentFullPath);

        IDDMBoardProject GetDDMProject(string projectFullPath);

        IViolationsManager GetViolationsManager(string projectFullPath);

        /// <summary>
        /// withRouting defaults to false only when the call is made through this interface; a call
        /// made through an implementing class uses whatever default that class declares.
        /// </summary>
        ISchCommandManager CreateCommandManager(string projectPath, string documentFullPath, bool withRouting = false);

        string GetActiveProject();

        string GetActiveDocument();

        bool IsCrossRefAddedToProject(string projectFullPath);

        void SetOriginalProject(string projectFullPath, IProject originalProject);

        /// <summary>
        /// Returns the helper as a plain object, so this contract does not fix its type and callers
        /// must cast it to the type they expect.
        /// </summary>
        object GetIDMObjectHelper();

        void FinalizeScrapCompile(string documentPath);

        void PerformSpatialAnalysis(string documentPath);

        ISpatialAnalysisContext CreateSpatialAnalysisContext(string documentFilePath);

        void DestroySpatialAnalysisContext(string documentFilePath);

        void CheckForOptimizedWiresToBeSpatiallyAnalyzed(string documentFilePath);

        /// <summary>
        /// With no list of paths, this overload refreshes every open document; refreshConnections
        /// is passed to both overloads in the same way.
        /// </summary>
        void RefreshOpenDocuments(bool refreshConnections);

        void RefreshOpenDocuments(IEnumerable<string> documentFilePaths, bool refreshConnections);

        void ReloadConstraintFile(string constraintsFileName);

        void InvalidateSpecialStringResolver(string projectFullPath);

        void AutomaticCrossReferencesSettingsChanged();

        void CompilePreferencesChanged();

        /// <summary>
        /// Takes an editor document here; the next overload takes a data sheet instead and also
        /// carries whether it is a device sheet and its data state.
        /// </summary>
        void DocumentLoading(ISchDocument document, string projectFullPath, string documentFullPath);

        void DocumentLoading(Objects.ISchDataSheet sheet, string projectFullPath, string documentFullPath, bool isDeviceSheet, SchematicDataState state);

        void DocumentOpening(string projectFullPath, string documentFullPath);

        bool TryGetAutomaticSheetNumber(string projectFullPath, string documentFullPath, out string sheetNumber);

        void DocumentAdded(string projectFullPath, string documentFullPath);

        /// <summary>
        /// This overload takes only the document path and returns nothing; the overload after it
        /// also takes the project path and returns a tuple of the sheet, its data state and a flag.
        /// </summary>
        void DocumentRemoved(string documentFullPath);

        (Objects.ISchDataSheet, SchematicDataState, bool) DocumentRemoved(string projectFullPath, string documentFullPath);

        void DocumentActivate(string documentFullPath);

        void DocumentBeforeSave(string documentFullPath);

        void DocumentSaved(string documentFullPath);

        void DocumentClosed(string projectFullPath, string documentFullPath, bool modified);

        void DocumentNameChanging(string projectFullPath, string oldFullPath, string newFullPath);

        void DocumentRevisionChanged(string documentFullPath);

        void LibraryAdded(string projectFullPath, string libraryFullPath);

        void LibraryRemoved(string libraryFullPath, string oldLibraryFullPath);

        void LibrarySourceChanged();

        void LibraryUpdateFromLocalLibraries();

        void ProjectCreated(string projectFullPath);

        void ProjectOpening(string projectFullPath);

        void ProjectActivate(string projectFullPath);

        void ProjectCompiled(string projectFullPath);

        void ProjectClosed(string projectFullPath, bool closing);

        void ProjectNameChanging(string oldFullPath, string newFullPath);

        void ProjectDocumentsOrderChanged(string projectFullPath);

        void ProjectImportStarted(string projectFullPath);

        void ProjectImportFinished(string projectFullPath);

        void ProjectManagedParametersChanged(string projectFullPath);

        void ProjectSettingsChanged(string projectFullPath);

        void ProjectVariantChanged(string projectFullPath);

        /// <summary>
        /// Creates one extractor for a single document; the next method takes a project path and
        /// returns a sequence of extractors.
        /// </summary>
        ISchematicExtractor CreateSchematicExtractor(string documentPath);

        IEnumerable<ISchematicExtractor> CreateSchematicExtractors(string projectPath);
    }
}
