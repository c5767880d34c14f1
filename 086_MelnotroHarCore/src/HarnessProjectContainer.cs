/*
 * Keeps the pieces of one harness project together and answers the workspace's compiled-project
 * calls by forwarding them to the adapter of the last compilation. SetProjectWatcher has to run
 * first: it sets the watcher that Project reads through, and it builds a compiler bound to that
 * watcher's project and to this container. Wire, wire break and canvas-object lookups read the
 * live project. Bundle content and documents go to ProjectAdapter. Every forwarding member accepts
 * a missing watcher or adapter and returns a fixed answer instead: null, false, 0, or true for
 * NeedsCompile.
 */
using System;
using System.Linq;
using Melnotro.Har.Core.Design;
using Melnotro.Har.Core.UDM;
using Melnotro.Har.Core.UDM.Adapters;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Har.Base.Design;
using Melnotro.Sch.Interfaces.Core;
using Melnotro.Sch.Layer2Base.Design;
using RT_Workspace;
using SCHInterfaces;

namespace Melnotro.Har.Core
{
    /// <summary>
    /// One harness project as the harness changes watcher keeps it: its changes watcher (which holds
    /// the live project), its options and load state, its compiler and the adapters of its last
    /// compilation, and the host's original project. It is the compiled project the workspace sees
    /// (IDDMHarnessProject): compiling, validating and the documents and violations go to the
    /// adapters of the last compilation.
    /// </summary>
    public class HarnessProjectContainer : IDDMHarnessProject, IHarnessProjectContainer, IOriginalProjectProvider, IDisposable
    {
        public HarnessProjectOptions ProjectOptions { get; set; }
        public ProjectState ProjectState { get; set; }
        public HarnessProjectChangesWatcher ProjectWatcher { get; private set; }
        public HarnessProjectCompiler ProjectCompiler { get; private set; }
        public ProjectAdapter ProjectAdapter { get; set; }
        public IProject OriginalProject { get; private set; }
        /// <summary>
        /// Stays null until SetProjectWatcher runs, so every lookup that goes through Project
        /// returns null before then.
        /// </summary>
        public HarnessProject Project => ProjectWatcher?.Project;

        IHarnessProject IHarnessProjectContainer.Project => Project;
        IHarnessProjectOptions IHarnessProjectContainer.ProjectOptions => ProjectOptions;

        public void SetProjectWatcher(HarnessProjectChangesWatcher projectWatcher)
        {
            ProjectWatcher = projectWatcher;
            // A new compiler is built each time a watcher is set, and it replaces any earlier one;
            // a null watcher throws here when its Project is read.
            ProjectCompiler = new HarnessProjectCompiler(projectWatcher.Project, this);
        }

        public void SetOriginalProject(IProject originalProject)
        {
            OriginalProject = originalProject;
        }

        public void InvalidateCompoundWiresCache() => Project?.PartialWiresCollector.InvalidateCachedCompoundWires();

        /// <summary>
        /// The cast with as gives null when the project's wire for the designator is not a
        /// HarnessCompoundWire, the same as when no wire is found.
        /// </summary>
        public HarnessCompoundWire GetCompoundWire(string designator) => Project?.GetCompoundWire(designator) as HarnessCompoundWire;

        /// <summary>
        /// Walks all compound wires in the collector's order and takes the first whose
        /// WireBreaksIds contains the id; if two wires listed the same break, only the first would
        /// be returned.
        /// </summary>
        public HarnessCompoundWire GetCompoundWireByWireBreak(Layer2Id wireBreakId)
            => Project?.PartialWiresCollector.GetCompoundWires().FirstOrDefault(wire => wire.WireBreaksIds.Contains(wireBreakId));

        /// <summary>
        /// Looks at every document's wire breaks in the order of Documents.Values and compares
        /// their Text to the name ignoring case, so "WB1" and "wb1" match; null if none matches.
        /// </summary>
        public HarnessWireBreak GetWireBreakByName(string name)
            => Project?.Documents.Values.SelectMany(document => document.GetPlaceableObjectsByType<HarnessWireBreak>())
                .FirstOrDefault(wireBreak => string.Equals(wireBreak.Text, name, StringComparison.OrdinalIgnoreCase));

        public CoreCanvasObject GetObjectById(Layer2Id id) => Project?.GetCoreCanvasObject(id);

        /// <summary>
        /// Returns null when there is no adapter yet, when the path names no compiled document, or
        /// when that document is not a layout drawing; GetBundleContent below resolves in the same
        /// way.
        /// </summary>
        public IHarnessBundleSubLineContent GetBundleSubLineContent(Layer2Id wireDataId, string documentFilePath)
            => (ProjectAdapter?.GetDocumentAdapterByPath(documentFilePath) as LayoutDrawingAdapter)?.GetBundleSubLineContent(wireDataId);

        public IHarnessBundleContent GetBundleContent(Layer2Id bundleId, string documentFilePath)
            => (ProjectAdapter?.GetDocumentAdapterByPath(documentFilePath) as LayoutDrawingAdapter)?.GetBundleContent(bundleId);

        /// <summary>
        /// Only the watcher is disposed; the compiler, the adapter and the original project stay
        /// referenced.
        /// </summary>
        public void Dispose() => ProjectWatcher?.Dispose();

        #region IDDMHarnessProject

        public bool Compile(bool argPopulateMessagesManager) => ProjectAdapter?.Compile(argPopulateMessagesManager) ?? false;

        public bool MainCompile(TCompileMode argCompileMode, IDocument argSpecificDocument, bool argForceCompile, bool argShowMessagePanel)
            => ProjectAdapter?.MainCompile(argCompileMode, argSpecificDocument, argForceCompile, argShowMessagePanel) ?? false;

        /// <summary>
        /// Without an adapter the project reports that it needs compiling, while Compile and
        /// MainCompile above report false.
        /// </summary>
        public bool NeedsCompile() => ProjectAdapter?.NeedsCompile() ?? true;

        public bool IsInCompilationState() => ProjectAdapter?.IsInCompilationState() ?? false;

        public void Validate() => ProjectAdapter?.Validate();

        public int GetViolationsCount() => ProjectAdapter?.GetViolationsCount() ?? 0;

        public IViolation GetViolation(int argIndex) => ProjectAdapter?.GetViolation(argIndex);

        public void ClearViolations() => ProjectAdapter?.ClearViolations();

        public void SetErrorLevels(TErrorKind argErrorKind, RT_ClientServerInterface.TErrorLevel argErrorLevel)
            => ProjectAdapter?.SetErrorLevels(argErrorKind, argErrorLevel);

        public IDocument GetDocumentByPath(string argDocumentPath) => ProjectAdapter?.GetDocumentAdapterByPath(argDocumentPath) as IDocument;

        public IDocument GetDocumentByDocumentId(string argDocumentId) => ProjectAdapter?.GetDocumentAdapterByDocumentId(argDocumentId) as IDocument;

        /// <summary>
        /// A scrap document is the same compiled document adapter as the one found by path.
        /// </summary>
        public IDocument GetScrapDocument(string argDocumentPath) => GetDocumentByPath(argDocumentPath);

        public IDocument GetTopLevelLogicalDocument() => ProjectAdapter?.GetTopLevelDocumentAdapter() as IDocument;

        /// <summary>
        /// The physical top-level document and the flattened harness document below are the same
        /// flattened adapter.
        /// </summary>
        public IDocument GetTopLevelPhysicalDocument() => ProjectAdapter?.GetFlattenedDocumentAdapter() as IDocument;

        public IDocument GetHarnessDocumentFlattened() => ProjectAdapter?.GetFlattenedDocumentAdapter() as IDocument;

        // The harness core keeps no reference object manager (as the schematic's free project container).
        public object ReferenceObjectManager() => null;

        #endregion
    }
}
