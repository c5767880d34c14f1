/*
 * Fetches subcircuit project data from the remote services and saves schematic documents to disk
 * in a folder per project under the base path given at construction. Project data requests are
 * guarded by a set of project GUIDs in progress, shared under a lock. A second concurrent request
 * for the same project returns null instead of querying again, and the GUID is released in a
 * finally block when the call ends. Component lookups and document downloads start one task per
 * document and await them together.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Melnotro.Sch.Base.Utils;
using NLog;

namespace Melnotro.Sch.Core.Subcircuit.Project
{
    internal class ProjectsDownloader
    {
        /// <summary>
        /// Holds the GUIDs whose project data request is running; it is only read or changed inside
        /// a lock on syncObject.
        /// </summary>
        private readonly HashSet<string> downloadsInProgress;
        private readonly string path;

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private readonly object syncObject = new object();

        public ProjectsDownloader(string path)
        {
            this.downloadsInProgress = new HashSet<string>();
            this.path = path;
        }

        public async Task<IList<MetadataInfo>> GetProjectData(string projectGuid)
        {
            // This null looks the same to the caller as a server call that returned nothing, and
            // ProjectsCache then skips its update.
            if (!TryStartDownload(projectGuid))
            {
                return null;
            }

            try
            {
                return await RemoteServicesUtils.GetProjectData(projectGuid);
            }
            finally
            {
                // Releasing in finally frees the GUID even if the request throws; without it,
                // every later call for this project would return null.
                FinishDownload(projectGuid);
            }
        }

        /// <summary>
        /// Gets used components Design ids from server for given documents.
        /// </summary>
        /// <param name="docInfos">List of documents to query for used components/></param>
        /// <returns>List of documents and used components for each document.</returns>
        public async Task<IList<DocumentComponentsInfo>> GetComponentsFromMetadata(
            IEnumerable<MetadataInfo> docInfos)
        {
            var componentInfosTasks = new List<Task<DocumentComponentsInfo>>();
            foreach (var docInfo in docInfos)
            {
                componentInfosTasks.Add(RemoteServicesUtils.GetUsedComponentsDesignIdsFromMetadataAsync(docInfo.FileName,
                    docInfo.MetadataUrl));
            }

            // Task.WhenAll keeps the results in the same order as docInfos, and the await rethrows
            // if any lookup faults.
            return await Task.WhenAll(componentInfosTasks);
        }

        public async Task<DownloadedDocumentInfo[]> DownloadSchematicDocuments(string projectGuid,
            IEnumerable<MetadataInfo> docsToDownload)
        {
            var downloadDocumentTasks = new List<Task<DownloadedDocumentInfo>>();
            foreach (var docInfo in docsToDownload)
            {
                downloadDocumentTasks.Add(DownloadSchematicDocument(projectGuid, docInfo));
            }

            // A failed download gives a null entry rather than an exception, and ProjectsCache
            // logs those entries and skips them.
            return await Task.WhenAll(downloadDocumentTasks);
        }

        public async Task<DownloadedDocumentInfo> DownloadSchematicDocument(string projectGuid,
            MetadataInfo docMetadataInfo)
        {
            using var fileStream = await RemoteServicesUtils.DownloadSchematicDocument(projectGuid, docMetadataInfo.FileName);
            if (fileStream == null)
            {
                Logger.Error(
                    $"ProjectsDownloader.DownloadSchematicDocument({projectGuid}, {docMetadataInfo.FileName}) failed - null stream");
                return null;
            }

            // The GUID is appended directly, so the base path must end with a separator: for
            // example, base "C:\Cache\" and GUID "abc" give the folder "C:\Cache\abc".
            var path = this.path + projectGuid;
            try
            {
                Directory.CreateDirectory(path);
                var fileName = PathHelper.AddPathSeparator(path) + docMetadataInfo.FileName;
                var directoryFullPath = Path.GetFullPath(PathHelper.AddPathSeparator(path));
                // A name such as "..\x.SchDoc" resolves outside the project folder, fails this
                // prefix check and is not written.
                if (!Path.GetFullPath(fileName).StartsWith(directoryFullPath, StringComparison.OrdinalIgnoreCase))
                {
                    Logger.Error(
                        $"ProjectsDownloader.DownloadSchematicDocument({projectGuid}, {docMetadataInfo.FileName}) failed - file name outside of the project folder");
                    return null;
                }

                // File.Create overwrites any earlier copy of the same document.
                using (var output = File.Create(fileName))
                {
                    fileStream.CopyTo(output);
                    return new DownloadedDocumentInfo(docMetadataInfo.FileName, fileName);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(
                    $"ProjectsDownloader.DownloadSchematicDocument({projectGuid}, {docMetadataInfo.FileName}) failed: '{ex.Message}'");
            }

            return null;
        }

        private bool TryStartDownload(string projectGuid)
        {
            lock (syncObject)
            {
                // The check and the add happen under one lock, so two callers cannot both start
                // the same project.
                if (downloadsInProgress.Contains(projectGuid))
                {
                    // Download for this project is already in progress
                    return false;
                }

                downloadsInProgress.Add(projectGuid);
            }

            return true;
        }

        private void FinishDownload(string projectGuid)
        {
            lock (syncObject)
            {
                downloadsInProgress.Remove(projectGuid);
            }
        }
    }
}
