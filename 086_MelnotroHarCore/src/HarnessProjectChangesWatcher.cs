using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Melnotro.Har.Base.DesignUtils;
using Melnotro.Har.Core.Design;
using Melnotro.Har.Core.DesignUtils.Factories;
using Melnotro.Har.Core.Interfaces;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.DesignUtils;
using Melnotro.Sch.Layer2Base.Interfaces;
using NLog;

namespace Melnotro.Har.Core
{
    /// <summary>
    /// Keeps one harness project's model in step with its documents: a document builder per document
    /// (wiring diagram or layout drawing) turns the data model's changes into the project's harness
    /// documents. Documents come in as the host loads, adds, opens, closes, renames and removes them;
    /// Load builds the project's documents that are not open from their files.
    /// </summary>
    public class HarnessProjectChangesWatcher : IDisposable
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private readonly HarnessProjectContainer projectContainer;
        private readonly IHarnessProjectInfoProvider projectInfoProvider;
        private readonly Action<string, string> projectDataChanged;
        private readonly IIdGenerator idGenerator;
        private readonly ConcurrentDictionary<string, HarnessDocumentBuilder> documentBuilders =
            new ConcurrentDictionary<string, HarnessDocumentBuilder>(StringComparer.OrdinalIgnoreCase);
        private readonly HashSet<string> documentsToRebuild = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public HarnessProject Project { get; }

        public HarnessProjectChangesWatcher(string projectFilePath, HarnessProjectContainer projectContainer,
            IHarnessProjectInfoProvider projectInfoProvider, Action<string, string> projectDataChanged, IIdGenerator idGenerator)
        {
            this.projectContainer = projectContainer;
            this.projectInfoProvider = projectInfoProvider;
            this.projectDataChanged = projectDataChanged;
            this.idGenerator = idGenerator;
            Project = new HarnessProject(projectFilePath);
        }

        public HarnessDocumentBuilder GetDocumentBuilder(string documentFilePath)
            => documentBuilders.TryGetValue(documentFilePath ?? string.Empty, out var builder) ? builder : null;

        /// <summary>
        /// Loads the project's documents that no host document has brought in yet, from their files;
        /// onLoaded runs when all are read, onFailed when reading throws.
        /// </summary>
        public void Load(Action onLoaded, Action onFailed)
        {
            try
            {
                foreach (var documentInfo in projectInfoProvider.GetExistingDocumentInfoList())
                {
                    if (GetDocumentBuilder(documentInfo.FullPath) != null)
                        continue;

                    var builder = HarnessDocumentUtils.BuildHarnessDocument(documentInfo.FullPath, idGenerator);
                    if (builder != null)
                        AddBuilder(documentInfo.FullPath, builder);
                }

                onLoaded?.Invoke();
            }
            catch (Exception e)
            {
                Logger.Error(e, "Loading the harness project {0} failed", Project.ProjectFilePath);
                onFailed?.Invoke();
            }
        }

        public void BeforeProcessObjects(ProcessAction processAction)
            => GetDocumentBuilder(processAction.DocumentFullPath)?.BeforeProcessObjects(processAction);

        /// <summary>
        /// Applies a batch of data model changes to its document's model; true when the document changed.
        /// </summary>
        public bool ProcessObjects(ProcessAction processAction)
        {
            var builder = GetDocumentBuilder(processAction.DocumentFullPath);
            if (builder == null || !builder.ProcessObjects(processAction))
                return false;

            Project.UpdateDocument(builder.GetDocument());
            return true;
        }

        public void AddDocumentToRebuild(string documentFilePath) => documentsToRebuild.Add(documentFilePath);

        /// <summary>
        /// Consumes the flag: a document is reported once per AddDocumentToRebuild.
        /// </summary>
        public bool IsDocumentRebuildNeeded(string documentFilePath) => documentsToRebuild.Remove(documentFilePath ?? string.Empty);

        /// <summary>
        /// Builds the document again from its data document, in the state it had.
        /// </summary>
        public void RestoreDocumentContent(string documentFilePath, ISchDataHarnessDocument dataDocument)
        {
            var state = GetDocumentBuilder(documentFilePath)?.GetDocument().State ?? HarnessDocumentState.Added;
            documentBuilders.TryRemove(documentFilePath, out _);
            DocumentLoading(documentFilePath, dataDocument, state);
        }

        public void DocumentLoading(string documentFilePath, ISchDataHarnessDocument dataDocument, HarnessDocumentState documentState)
        {
            var builder = HarnessDocumentBuilderFactory.CreateBuilder(dataDocument);
            if (builder == null)
                return;

            builder.Build(documentFilePath, idGenerator, documentState);
            AddBuilder(documentFilePath, builder);
        }

        public void DocumentOpening(string documentFilePath)
        {
            var document = Project.GetDocumentByFilePath(documentFilePath);
            if (document != null)
                Project.FileVersionInfoManager?.SaveAndShowReport(document);
        }

        /// <summary>
        /// A document closed with unsaved changes is read again from its file, so the project holds
        /// what is saved; one closed without changes keeps its model.
        /// </summary>
        public void DocumentClosed(string documentFilePath, bool hadAnyUnsavedChanges)
        {
            if (!hadAnyUnsavedChanges || GetDocumentBuilder(documentFilePath) == null)
                return;

            DocumentRemoved(documentFilePath);
            var builder = HarnessDocumentUtils.BuildHarnessDocument(documentFilePath, idGenerator);
            if (builder != null)
                AddBuilder(documentFilePath, builder);
        }

        public void DocumentAdded(string documentFilePath, HarnessDocumentState documentState)
        {
            if (GetDocumentBuilder(documentFilePath) != null)
                return;

            var builder = HarnessDocumentUtils.BuildHarnessDocument(documentFilePath, idGenerator);
            if (builder == null)
                return;

            builder.GetDocument().State = documentState;
            AddBuilder(documentFilePath, builder);
        }

        public (ISchDataHarnessDocument dataDoc, HarnessDocumentState state) DocumentRemoved(string documentFilePath)
        {
            documentBuilders.TryRemove(documentFilePath ?? string.Empty, out _);
            var document = Project.GetDocumentByFilePath(documentFilePath);
            if (document == null || !Project.RemoveDocument(document))
                return (null, HarnessDocumentState.None);

            projectDataChanged?.Invoke(Project.ProjectFilePath, "HPCW.DocumentRemoved");
            return (document.DataObject, document.State);
        }

        /// <summary>
        /// The builder moves to the new path with the document; true when the project held it.
        /// </summary>
        public bool DocumentRenamed(string documentOldFilePath, string documentNewFilePath)
        {
            if (Project.GetDocumentByFilePath(documentOldFilePath) == null)
                return false;

            Project.RenameDocument(documentOldFilePath, documentNewFilePath);
            if (documentBuilders.TryRemove(documentOldFilePath, out var builder))
                documentBuilders[documentNewFilePath] = builder;

            projectDataChanged?.Invoke(Project.ProjectFilePath, "HPCW.DocumentRenamed");
            return true;
        }

        public void ChangeProjectPath(string projectFilePath)
        {
            Project.ProjectFilePath = projectFilePath;
        }

        public void Dispose()
        {
            documentBuilders.Clear();
        }

        private void AddBuilder(string documentFilePath, HarnessDocumentBuilder builder)
        {
            documentBuilders[documentFilePath] = builder;
            var document = builder.GetDocument();
            if (!Project.AddDocumentIfNotExists(document))
                Project.UpdateDocument(document);

            projectDataChanged?.Invoke(Project.ProjectFilePath, "HPCW.DocumentLoaded");
        }
    }
}
