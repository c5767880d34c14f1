/*
 * Keeps the files of vault item revisions on disk, one folder per revision under
 * basePath/VaultsFileCache. Each folder is named by the MD5 hex of the server GUID joined to the
 * revision GUID. When a folder is missing or empty, the revision is fetched as a zip from a URL
 * the vault provides. The zip is extracted into a random folder under tmp, and that folder is
 * moved into place under a lock, so parallel requests for one revision leave a single result. An
 * optional TaskScheduler carries every await and download, and highPriority has an effect only
 * with a CustomTaskScheduler.
 */
using Melnotro.Edp.Search.Common.Interfaces.Tasks;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.Cryptography;
using Melnotro.Infrastructure.Cryptography;
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Melnotro.Edp.Search.Common.AFS
{
    public class RevisionFileCachingService : IRevisionCachingService
    {
        private readonly string basePath;
        private readonly string tempBasePath;
        private readonly object downloadFileLock = new object();

        public RevisionFileCachingService(string basePath)
        {
            this.basePath = Path.Combine(basePath, "VaultsFileCache");
            // tmp sits inside the cache root, so the final Directory.Move stays on one volume;
            // Directory.Move fails across volumes.
            tempBasePath = Path.Combine(this.basePath, "tmp");
        }

        public async Task<string> GetRevisionFolderPathAsync(VaultClient vaultClient, string revisionId, TaskScheduler scheduler = null, bool highPriority = false)
        {
            var task = GetFilePathsForItemRevisions(vaultClient, new[] { revisionId }, scheduler, highPriority);
            var files = scheduler != null ? await task.ConfigureScheduler(scheduler) : await task.ConfigureAwait(false);
            // One revision id was passed in, so the list holds exactly one path.
            return files.First();
        }

        public Task<IEnumerable<string>> GetRevisionsFolderPathAsync(VaultClient vaultClient, IEnumerable<string> revisionIds, TaskScheduler scheduler = null, bool highPriority = false)
        {
            return GetFilePathsForItemRevisions(vaultClient, revisionIds, scheduler, highPriority);
        }

        public bool IsRevisionCacheExists(string serverGuid, string revisionGuid)
        {
            // Null or empty GUIDs return false without any hashing.
            if (string.IsNullOrEmpty(serverGuid) || string.IsNullOrEmpty(revisionGuid))
            {
                return false;
            }

            return Directory.Exists(ItemRevisionBasePath(serverGuid, revisionGuid));
        }

        private async Task<IEnumerable<string>> GetFilePathsForItemRevisions(VaultClient vaultClient, IEnumerable<string> revisionGuids, TaskScheduler scheduler, bool highPriority = false)
        {
            // Paths are computed for every requested GUID, cached or not, and the result keeps the
            // input order.
            var revisionFolders = revisionGuids
                .Select(revisionGuid => Tuple.Create(revisionGuid, ItemRevisionBasePath(vaultClient.Guid, revisionGuid))).ToList();

            // An existing but empty folder counts as missing and is downloaded again.
            var missingRevisions = revisionFolders.Where(t => !FileUtils.IsNonEmptyDirectoryExists(t.Item2))
                .ToList();

            if (missingRevisions.Any())
            {
                // Only reached when something is missing, so fully cached revisions work offline.
                // Otherwise an offline client throws, naming the first missing GUID.
                CheckOfflineMode(vaultClient, missingRevisions[0].Item1);

                var missingRevisionGuids = missingRevisions.Select(r => r.Item1).ToList();
                var options = new VaultRequestOptions(VaultRequestOption.ReturnZippedFile);
                var urls = vaultClient.GetItemRevisionDownloadUrls(missingRevisionGuids, options);

                var paths = missingRevisions.Select(r => r.Item2).ToList();
                var tasks = new List<Task>();

                // Pairs URL i with path i, which relies on the URL list following the order of
                // missingRevisionGuids.
                for (int i = 0; i < urls.Count; ++i)
                {
                    tasks.Add(CreateDownloadFileTask(urls[i], paths[i], scheduler, highPriority));
                }

                var task = Task.WhenAll(tasks);

                if (scheduler != null)
                {
                    await task.ConfigureScheduler(scheduler);
                }
                else
                {
                    await task.ConfigureAwait(false);
                }
            }

            // Every requested path is returned, including any whose download ended early in
            // DownloadFileToCache, so a returned folder may not exist.
            return revisionFolders.Select(r => r.Item2);
        }

        private Task CreateDownloadFileTask(string url, string path, TaskScheduler scheduler, bool highPriority)
        {
            // StartNew with an async lambda yields a Task<Task>. Unwrap below turns it into a task
            // that completes when the whole download does, not when the lambda first yields.
            var task = Task.Factory.StartNew(() => DownloadFileToCache(url, path, scheduler), CancellationToken.None, TaskCreationOptions.None, scheduler ?? TaskScheduler.Current);

            // With any other scheduler, or none, highPriority has no effect.
            if (highPriority && scheduler is CustomTaskScheduler customTaskScheduler)
            {
                customTaskScheduler.Prioritize(task);
            }

            return task.Unwrap();
        }

        private async Task DownloadFileToCache(string url, string path, TaskScheduler scheduler)
        {
            // Skips the work if another task already filled this folder; the lock keeps this check
            // from overlapping a Move.
            lock (downloadFileLock)
            {
                if (FileUtils.IsNonEmptyDirectoryExists(path))
                {
                    return;
                }
            }

            // Download and extraction happen outside the lock in a private temp folder, so
            // downloads of different revisions run in parallel.
            string tempPath = FileUtils.CreateRandomDirectory(tempBasePath);

            try
            {
                string zipFile = Path.Combine(tempPath, "revision.zip");

                try
                {
                    var task = WebUtils.DownloadAsync(url, zipFile, scheduler);

                    if (scheduler != null)
                    {
                        await task.ConfigureScheduler(scheduler);
                    }
                    else
                    {
                        await task.ConfigureAwait(false);
                    }

                    var fileInfo = new FileInfo(zipFile);

                    using (var zip = ZipFile.Read(zipFile))
                    {
                        zip.ExtractAll(tempPath);
                    }
                }
                catch (Exception)
                {
                    // Any download, HTTP status or extraction error ends the task quietly; the
                    // finally block still removes the temp folder.
                    return;
                }

                // Removes the zip so only the extracted content is moved into the cache.
                File.Delete(zipFile);

                lock (downloadFileLock)
                {
                    // Checks again because another task may have completed the same revision
                    // during this download; this copy is then discarded by the finally block.
                    if (FileUtils.IsNonEmptyDirectoryExists(path))
                    {
                        return;
                    }

                    if (Directory.Exists(path))
                    {
                        // Non-recursive delete of the empty leftover folder, since Directory.Move
                        // needs the target to be absent.
                        Directory.Delete(path);
                    }

                    Directory.Move(tempPath, path);
                }
            }
            finally
            {
                // After a successful Move, tempPath no longer exists, so this cleanup runs only on
                // the early exits.
                if (Directory.Exists(tempPath))
                {
                    Directory.Delete(tempPath, true);
                }
            }
        }

        private string CreateMd5(string input)
        {
            var hashData = NativeMd5.GetHash(Encoding.ASCII.GetBytes(input));

            StringBuilder sb = new StringBuilder();
            foreach (var data in hashData)
            {
                // Each hash byte becomes two uppercase hex digits, e.g. byte 0x0A gives "0A".
                sb.Append(data.ToString("X2"));
            }

            return sb.ToString();
        }

        private string ItemRevisionBasePath(string serverGuid, string revisionGuid)
        {
            // The two GUIDs are joined with no separator before hashing, and the ASCII hex digest
            // becomes the folder name.
            return Path.Combine(basePath, CreateMd5(serverGuid + revisionGuid));
        }

        private void CheckOfflineMode(VaultClient client, string revisionGuid)
        {
            // A null, empty or "-1" session id is treated as offline, and a plain Exception is
            // thrown.
            if (string.IsNullOrEmpty(client.SessionID) || client.SessionID == "-1")
            {
                throw new Exception($"Files for Revision '{revisionGuid}' not found in cache");
            }
        }
    }
}
