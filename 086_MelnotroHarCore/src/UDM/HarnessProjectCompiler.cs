/*
 * Builds a new ProjectAdapter over a HarnessProject created from the current one, stores it on the
 * shared project container, then raises ProjectCompiled with the project file path. Each document
 * gets one lazily created DocumentAdapter, registered under three case-insensitive keys: full
 * path, file name and unique id. Layout drawings share one lazily created flattened adapter.
 * Laziness matters because the adapter factories read ProjectContainer.ProjectAdapter when they
 * run, so they receive the new adapter only if first used after RequestCompilation has assigned
 * it.
 */
using Melnotro.Har.Base.Design;
using Melnotro.Har.Core.Design;
using Melnotro.Har.Core.UDM.Adapters;
using Melnotro.Sch.Base.MessageBus.Messages;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Layer2Base.Design;
using NLog;
using System;
using System.Collections.Generic;

namespace Melnotro.Har.Core.UDM
{
    public class HarnessProjectCompiler
    {
        private HarnessProject Project { get; }
        private HarnessProjectContainer ProjectContainer { get; }
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public HarnessProjectCompiler(HarnessProject project, HarnessProjectContainer projectContainer)
        {
            Project = project;
            ProjectContainer = projectContainer;
        }

        public void RequestCompilation(string requesterInfo)
        {
            Logger.Info("(V{0}) Compilation of the {1} project requested by the {2}",
                Project.Version, Project.ProjectFilePath, requesterInfo);

            var projectCopy = new HarnessProject(Project);
            var projectOptions = ProjectContainer.ProjectOptions;

            // The three maps hold the same Lazy instance for a document, so whichever lookup
            // touches it first creates the adapter and every map then returns that same object.
            var docAdaptersByFilePath = new Dictionary<string, Lazy<DocumentAdapter>>(StringComparer.OrdinalIgnoreCase);
            var docAdaptersByFileName = new Dictionary<string, Lazy<DocumentAdapter>>(StringComparer.OrdinalIgnoreCase);
            var docAdaptersByUniqueId = new Dictionary<string, Lazy<DocumentAdapter>>(StringComparer.OrdinalIgnoreCase);

            string topDocumentFilePath = null;
            string topDocumentFileName = null;
            foreach (var document in projectCopy.Documents.Values)
            {
                var docAdapter = new Lazy<DocumentAdapter>(() => CreateDocumentAdapter(document));

                var docFilePath = document.FilePath;
                // Dictionary.Add throws on a repeated key, and the comparer ignores case, so two
                // documents whose paths differ only by letter case stop the compilation here.
                docAdaptersByFilePath.Add(docFilePath, docAdapter);

                var docFileName = PathHelper.GetFileName(docFilePath);
                // Only the first document seen with a given file name is stored. For example, with
                // "a/Main" and "b/Main", the second is reachable only by path or unique id.
                if (!docAdaptersByFileName.ContainsKey(docFileName))
                    docAdaptersByFileName.Add(docFileName, docAdapter);

                var docUniqueId = document.GetUniqueId();
                if (!docAdaptersByUniqueId.ContainsKey(docUniqueId))
                    docAdaptersByUniqueId.Add(docUniqueId, docAdapter);

                // The top document is the one whose file name sorts lowest under
                // AlphaNumericComparatorFast. On a tie the earlier one stays, since only a result
                // below zero replaces it. With no documents, both values stay null.
                if (topDocumentFileName == null ||
                    AlphaNumericComparatorFast.Instance.Compare(docFileName, topDocumentFileName) < 0)
                {
                    topDocumentFilePath = docFilePath;
                    topDocumentFileName = docFileName;
                }
            }

            // The flattened adapter is created only on first access to Value. At that point it
            // covers the layout drawings in projectCopy.
            var flattenedDocAdapter = new Lazy<FlattenedDocumentAdapter>(() =>
                CreateFlattenedDocumentAdapter(projectCopy.Documents.Values));

            ProjectContainer.ProjectAdapter = new ProjectAdapter(
                projectCopy, projectOptions, ProjectContainer,
                docAdaptersByFilePath,
                docAdaptersByFileName,
                docAdaptersByUniqueId,
                flattenedDocAdapter,
                topDocumentFilePath
            );
			// The message fires only after the container holds the new adapter, so handlers
			// reading ProjectContainer.ProjectAdapter get the compiled one.
			ProjectCompiled.Trigger(this, Project.ProjectFilePath);
        }

        /// <summary>
        /// Each call assigns a fresh Guid. Any document type other than these two yields null, and
        /// the Lazy wrapping this call then keeps returning that null.
        /// </summary>
        private DocumentAdapter CreateDocumentAdapter(HarnessDocument document)
        {
            switch (document)
            {
                case Har.WiringDiagram.Design.HarnessWiringDiagram wiringDiagram:
                    return new WiringDiagramAdapter(Guid.NewGuid(), wiringDiagram, ProjectContainer.ProjectAdapter);
                case Har.LayoutDrawing.Design.HarnessLayoutDrawing layoutDrawing:
                    return new LayoutDrawingAdapter(Guid.NewGuid(), layoutDrawing, ProjectContainer.ProjectAdapter);
            }
            return null;
        }

        private FlattenedDocumentAdapter CreateFlattenedDocumentAdapter(IEnumerable<HarnessDocument> documents)
        {
            // The list is allocated only when a layout drawing appears, so a null list at the end
            // means there were none and no flattened adapter is made.
            List<HarnessDocument> layoutDrawings = null;
            foreach (var document in documents)
            {
                switch (document)
                {
                    case Har.LayoutDrawing.Design.HarnessLayoutDrawing layoutDrawing:
                        layoutDrawings ??= new List<HarnessDocument>();
                        layoutDrawings.Add(layoutDrawing);
                        break;
                }
            }

            return layoutDrawings != null
                ? new FlattenedDocumentAdapter(Guid.NewGuid(), layoutDrawings, ProjectContainer.ProjectAdapter) : null;
        }
    }
}
