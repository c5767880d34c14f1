using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Edp.Classes.Subcircuit;
using Melnotro.Sch.Base.Utils;
using NLog;
using RT_ClientServerInterface;

namespace Melnotro.Sch.Core.Subcircuit.Project
{
    /// <summary>
    /// Component ID to document list information.
    /// </summary>
    internal class ProjectsCache
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private readonly Dictionary<string, ProjectInfo> projectDocuments;

        private const string SubcircuitDocumentsCache = "CircuitFilesCache";
        
        private readonly object syncObject = new object();

        private string path;
        private string Path
        {
            get
            {
                if (string.IsNullOrEmpty(path))
                {
                    path = PathHelper.AddPathSeparator(
                        PathHelper.AddPathSeparator(
                            IoCProvider.ResolveOptional<IClient>()?.GetClientAPI().SpecialFolder_MelnotroAllUserApplicationData()) + SubcircuitDocumentsCache);
                }

                return path;
            }
        }

        private ProjectsDownloader downloader;
        private ProjectsDownloader Downloader => downloader ??= new ProjectsDownloader(Path);

        /// <summary>
        /// Creates the <see cref="ProjectsCache"/> object used to cache the document information.
        /// </summary>
        public ProjectsCache()
        {
            projectDocuments = new Dictionary<string, ProjectInfo>();
        }

        /// <summary>
        /// Gets the project info for the specified project.
        /// </summary>
        /// <param name="projectGuid">The project guid.</param>
        /// <returns>The project info for the project.</returns>
        public ProjectInfo GetProjectInfo(string projectGuid)
        {
            projectDocuments.TryGetValue(projectGuid, out var projectInfo);
            return projectInfo;
        }

        /// <summary>
        /// Partialy updates the document info for given project.
        /// Project and documents data is downloaded from the server.
        /// Documents that need metadata have it downloaded, and documents that use the component
        /// are downloaded when they are not available locally.
        /// </summary>
        /// <param name="projectSubcircuitInfo">The info that defines the subcircuit project.</param>
        /// <param name="designItemId">The design item id of the component (from within2 the project) for which
        /// the documents are gathered.</param>
        public async Task UpdateDocumentInfoForProject(ProjectSubcircuitInfo projectSubcircuitInfo, string designItemId)
        {
            if (!projectDocuments.TryGetValue(projectSubcircuitInfo.GetProjectGUID(), out var projectInfo))
            {
                // The project stays registered even if the download below returns nothing, so a
                // later call reuses this entry with its old document list.
                projectInfo = new ProjectInfo(projectSubcircuitInfo.GetDescription());
                projectDocuments.Add(projectSubcircuitInfo.GetProjectGUID(), projectInfo);
            }

            var metadataList = await Downloader.GetProjectData(projectSubcircuitInfo.GetProjectGUID());
            // A null result means another call is already fetching this project or the server gave
            // no usable data; the cached documents are then left as they were.
            if (!UpdateProjectInfo(projectInfo, metadataList))
            {
                return;
            }

            // All documents in the project that have 0 components assigned need metadata.
            var docInfos = projectInfo.Documents.Where(docRecord => docRecord.Items.Count == 0)
                .Select(docRecord => new MetadataInfo(docRecord.MetadataUrl, docRecord.DocumentName, false));
            var componentInfos = await GetUsedComponentsFromMetadata(docInfos);
            UpdateComponentIdsForDocuments(projectInfo.Documents, componentInfos);

            // Only documents that use the requested component and have no file on disk are
            // downloaded; files from an earlier run are reused.
            docInfos = projectInfo.Documents.Where(docRecord =>
                    (string.IsNullOrEmpty(docRecord.LocalPath) || !File.Exists(docRecord.LocalPath)) &&
                    docRecord.Items.Contains(designItemId))
                .Select(docRecord => new MetadataInfo(docRecord.MetadataUrl, docRecord.DocumentName, false));

            var docs = await Downloader.DownloadSchematicDocuments(projectSubcircuitInfo.GetProjectGUID(), docInfos);
            UpdatePathsForDownloadedDocuments(projectInfo.Documents, docs);
        }

        /// <summary>
        /// Updates the <see cref="ProjectInfo"/> based on the data received from server.
        /// Cached components are removed since they will be added again later.
        /// </summary>
        /// <param name="projectInfo">The info that defines the subcircuit project.</param>
        /// <param name="metadataList">The list of metadata received from remote server.</param>
        /// <returns>True of the info for project is update, otherwise false.</returns>
        private static bool UpdateProjectInfo(ProjectInfo projectInfo, IEnumerable<MetadataInfo> metadataList)
        {
            // Returning before Clear keeps the previous document list when the fetch is skipped or
            // fails.
            if (metadataList == null)
            {
                return false;
            }

            projectInfo.Documents.Clear();
            foreach (var documentMetadata in metadataList)
            {
                // The project's own metadata entry only supplies the project name and is never
                // added as a document.
                if (documentMetadata.IsProject)
                {
                    projectInfo.ProjectName = PathHelper.GetFileNameWithoutExtension(documentMetadata.FileName);
                    continue;
                }

                projectInfo.Documents.Add(new DocumentRecord(documentMetadata.FileName,
                    documentMetadata.MetadataUrl));
            }

            return true;
        }

        private async Task<IList<DocumentComponentsInfo>> GetUsedComponentsFromMetadata(
            IEnumerable<MetadataInfo> docInfos)
        {
            // Uses the field directly; it is set because UpdateDocumentInfoForProject touches
            // Downloader first.
            return await downloader.GetComponentsFromMetadata(docInfos);
        }

        /// <summary>
        /// Updates the Component ids for each document from the passed list.
        /// Result is later used when components are added to the document cache (to determine all document
        /// with specific component IDs).
        /// </summary>
        /// <param name="documentRecords">List of document name to metadataUrl pairs as received from server.</param>
        /// <param name="documentInfos">List of Document name to list of component IDs pairs.</param>
        private static void UpdateComponentIdsForDocuments(IList<DocumentRecord> documentRecords,
            IEnumerable<DocumentComponentsInfo> documentInfos)
        {
            foreach (var docInfo in documentInfos)
            {
                // First throws if the server returns a document name not in the records; names are
                // compared case-sensitively.
                var documentRecordForComponent =
                    documentRecords.First(docRecord => string.Equals(docRecord.DocumentName, docInfo.DocumentFileName));

                documentRecordForComponent.Items.AddRange(docInfo.DesignItemIds);
            }
        }

        /// <summary>
        /// Updates the cached <see cref="DocumentRecord"/>s local paths with the result of documents downloading
        /// from the server.
        /// </summary>
        /// <param name="documentRecords">The list of document records to update with paths to files.</param>
        /// <param name="downloadedDocs">List of Document name to Path pairs - the result of server download.</param>
        private static void UpdatePathsForDownloadedDocuments(IList<DocumentRecord> documentRecords,
            IEnumerable<DownloadedDocumentInfo> downloadedDocs)
        {
            foreach (var doc in downloadedDocs)
            {
                // Failed downloads come back as null entries from Task.WhenAll, so they are
                // skipped and that record keeps its old path.
                if (doc == null)
                {
                    Logger.Error("ProjectsCache.UpdatePathsForDownloadedDocuments() - document download failed!");
                    continue;
                }

                var docRecord =
                    documentRecords.First(docRecord => string.Equals(docRecord.DocumentName, doc.DocumentName));
                docRecord.LocalPath = doc.DownloadedFilePath;
            }
        }

        internal IEnumerable<DocumentPathInfo> GetDocumentsForComponent(IEnumerable<string> projectGuids,
            string designItemId)
        {
            foreach (var projectGuid in projectGuids)
            {
                if (!this.projectDocuments.TryGetValue(projectGuid, out var projectInfo))
                {
                    continue;
                }

                // LocalPath may be null for documents whose download failed, and such paths are
                // still yielded.
                var documents = projectInfo.Documents.Where(docRecord => docRecord.Items.Contains(designItemId))
                    .Select(x=> x.LocalPath);
                
                foreach (var document in documents)
                {
                    yield return new DocumentPathInfo(projectGuid, document);
                }
            }
        }
    }
}
