/*
 * Keeps a per-path cache of VCS metadata (status set, revisions and repository location) and fills
 * missing parts by asking the VCS project, either on the caller's thread or through single-worker
 * dataflow queues. Every lookup goes through Get, which creates and stores an empty
 * VcsProjectMetadata for an unknown path, so later fills update that cached entry. Status results
 * come back through a VcsBackgroundThread callback into SetStatus. SetStatus records only the
 * paths whose status changed, and those paths are then broadcast on the dispatcher captured at
 * construction. Invalidation removes entries along with their cached parent folders, then
 * announces status, revision and location changes for the removed keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.VersionControl.Contracts.Interfaces;
using Melnotro.VersionControl.Contracts.Interfaces.Background;
using Melnotro.VersionControl.Contracts.Interfaces.Cache;
using Melnotro.VersionControl.Contracts.Interfaces.Notification;
using Melnotro.VersionControl.Contracts.Models.Cache;
using Melnotro.VersionControl.DomainServices.Helpers;
using RT_ClientServerInterface;
using RT_VcsInterfaces;
using RT_VCSFileNames;
using System.IO;
using System.Threading.Tasks.Dataflow;
using System.Windows.Threading;
using Logger = Melnotro.Dxp.Classes.Logger;

namespace Melnotro.VersionControl.DomainServices.Background
{
    public partial class VcsBackgroundService : IVcsBackgroundService
    {
        private readonly IVcsProjectMetadataCacheStorage cache;
        private readonly IFileSystemService fileSystemService;
        private readonly IVcsFileNamesFactory fileNamesFactory;
        private readonly IClient client;
        private readonly INotificationService notificationService;
        /// <summary>
        /// Dispatcher of the thread that constructs the service. BeginInvoke later queues
        /// notification broadcasts onto that thread without waiting for them.
        /// </summary>
        private readonly Dispatcher mainTreadDispatcher;
        /// <summary>
        /// Its single worker runs UpdateStatus for one (project, document, path) tuple at a time,
        /// in posting order.
        /// </summary>
        private readonly ActionBlock<Tuple<IVcsProject, IServerDocument, string>> getStatusBlock;
        /// <summary>
        /// Drops a path that is already waiting in the queue, so repeated background requests for
        /// one file collapse into a single GetRevisions call.
        /// </summary>
        private readonly VcsProjectActionBlock getRevisionsBlock;

        public VcsBackgroundService(IVcsProjectMetadataCacheStorage cache, IFileSystemService fileSystemService, IVcsFileNamesFactory fileNamesFactory,
            IClient client, INotificationService notificationService)
        {
            this.cache = cache;
            this.fileSystemService = fileSystemService;
            this.fileNamesFactory = fileNamesFactory;
            this.client = client;
            this.notificationService = notificationService;
            this.mainTreadDispatcher = Dispatcher.CurrentDispatcher;
            this.getStatusBlock = new ActionBlock<Tuple<IVcsProject, IServerDocument, string>>(tuple => UpdateStatus(tuple.Item1, tuple.Item2, tuple.Item3), new ExecutionDataflowBlockOptions
            {
                MaxDegreeOfParallelism = 1
            });
            this.getRevisionsBlock = new VcsProjectActionBlock((p, f) => UpdateRevisions(p, f));
        }

        /// <summary>
        /// Refreshes the status of filePath only when its cached status is missing or still holds
        /// the no-status marker. An empty path does nothing.
        /// </summary>
        private void UpdateStatus(IVcsProject vcsProject, IServerDocument projectDocument, string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }

            VcsProjectMetadata metadata = Get(filePath);

            if (NeedUpdateStatus(metadata))
            {
                // The project reports each path through this object, and SetStatus stores it. The
                // object keeps only the paths whose status actually changed.
                var thread = new VcsBackgroundThread((path, status) => SetStatus(path, status));
                TVCSStatusSet tvcsStatusSet;
                try
                {
                    tvcsStatusSet = vcsProject.GetStatusWithPrefetch(metadata.Key, thread);
                }
                catch (Exception exception)
                {
                    // When the VCS call throws, the last cached status is used instead, or an
                    // empty set if the entry is gone. The entry still gets a definite value this
                    // way.
                    Logger.Error(exception, "VCS GetStatusWithPrefetch error");
                    tvcsStatusSet = cache.Get(metadata.Key)?.StatusSet ?? new TVCSStatusSet();
                }

                Logger.Debug($"VCS status of \"{metadata.Key}\" is {tvcsStatusSet.ToDebugString()}");
                // The no-status marker must be dropped before storing. NeedUpdateStatus treats a
                // set that contains it as stale, so keeping it would trigger a refresh on every
                // request.
                tvcsStatusSet.UnsetValue(TVCSStatus.VCSSTATUS_NOSTATUS);
                // The file's own status goes through the same callback, so it is stored and listed
                // as changed just like any prefetched path.
                thread.ReportStatus(vcsProject, metadata.Key, tvcsStatusSet);

                // Changed paths are joined one per line. With no changes the string is empty and
                // no notification is sent.
                string files = string.Join(Environment.NewLine, thread.StatusChangedFiles);

                if (!string.IsNullOrEmpty(files))
                {
                    string projectGuid = vcsProject.GetProject()?.DM_ManagedProjectGUID();
                    // The project GUID is read here on the current thread. The kind 2 (status
                    // update) notification is created and broadcast on the captured dispatcher
                    // thread.
                    mainTreadDispatcher.BeginInvoke(new Action(() =>
                    {
                        INotification notification = notificationService.CreateVcsNotification(2, files, null, projectGuid);
                        client.BroadcastNotification(notification);
                    }));
                }
            }
        }

        /// <summary>
        /// A status is stale when it was never assigned (not allocated) or when it still contains
        /// the no-status marker.
        /// </summary>
        private bool NeedUpdateStatus(VcsProjectMetadata vcsProjectMetadata)
        {
            return vcsProjectMetadata.StatusSet.Allocated == false || vcsProjectMetadata.StatusSet.ContainsValue(TVCSStatus.VCSSTATUS_NOSTATUS);
        }

        /// <summary>
        /// Revisions are fetched once per cache entry. Only removal or expiry of the entry brings
        /// back null and causes a new fetch.
        /// </summary>
        private bool NeedUpdateRevisions(VcsProjectMetadata vcsProjectMetadata)
        {
            return vcsProjectMetadata.Revisions == null;
        }

        public void DoNotUse_SetRunningProcess_1()
        {
        }

        /// <summary>
        /// A missing project or empty path gets an empty status set. Otherwise the status is
        /// resolved with the background flag false.
        /// </summary>
        public TVCSStatusSet GetStatus(IVcsProject vcsProject, string filePath)
        {
            if (vcsProject == null || string.IsNullOrEmpty(filePath))
            {
                return new TVCSStatusSet();
            }

            return this.GetOrUpdateStatus(vcsProject, filePath, false).StatusSet;
        }

        /// <summary>
        /// Same as GetStatus, except that the background flag is passed as true.
        /// </summary>
        public TVCSStatusSet BackgroundGetStatus(IVcsProject vcsProject, string filePath)
        {
            if (vcsProject == null || string.IsNullOrEmpty(filePath))
            {
                return new TVCSStatusSet();
            }

            return this.GetOrUpdateStatus(vcsProject, filePath, true).StatusSet;
        }

        /// <summary>
        /// Reads the cached status without asking the VCS. Because Get creates a missing entry, an
        /// unknown path yields the status of a fresh, empty entry.
        /// </summary>
        public TVCSStatusSet? GetCachedStatus(string filePath)
        {
            return Get(filePath)?.StatusSet;
        }

        /// <summary>
        /// The location is fetched once per path and then served from the cache.
        /// </summary>
        public string GetLocationInRepository(IVcsProject vcsProject, string filePath)
        {
            if (vcsProject == null)
            {
                return null;
            }

            return this.GetOrUpdateLocation(vcsProject, filePath).Location;
        }

        public IVcsRevisions GetRevisions(IVcsProject vcsProject, string filePath)
        {
            if (vcsProject == null)
            {
                return null;
            }

            // Synchronous lookup: when the cached entry has no revisions, they are fetched on this
            // thread before returning.
            return this.GetOrUpdateRevisions(vcsProject, filePath, false).Revisions;
        }

        public IVcsRevisions BackgroundGetRevisions(IVcsProject vcsProject, string filePath)
        {
            if (vcsProject == null)
            {
                return null;
            }

            // For a thread-safe project the fetch is queued and the current cached value, possibly
            // still null, is returned. Otherwise the fetch runs on this thread.
            return this.GetOrUpdateRevisions(vcsProject, filePath, true).Revisions;
        }

        /// <summary>
        /// Removes path, then each parent folder in turn, stopping at the first one that was not
        /// cached or when no parent remains. For C:\P\A\f.txt with C:\P\A cached but C:\P not, the
        /// result is C:\P\A\f.txt then C:\P\A. An uncached path yields an empty list.
        /// </summary>
        public List<string> InvalidateItem(string path)
        {
            var invalidatedPaths = new List<string>();
            if (path == null)
            {
                throw new ArgumentNullException(nameof(path));
            }

            while (path != null && cache.Remove(path))
            {
                invalidatedPaths.Add(path);
                path = fileSystemService.GetParentFolder(path, false);
            }
            return invalidatedPaths;
        }

        /// <summary>
        /// Removes every listed path with its cached parents and broadcasts status, revision and
        /// location notifications for all removed keys. A null project sends a null project GUID.
        /// </summary>
        public void Invalidate(IVcsProject vcsProject, IVcsFileNames fileNames)
        {
            List<string> fileNamesList = InvalidateCache(fileNames);

            this.BroadcastFilesChanged(fileNamesList, vcsProject?.GetProject()?.DM_ManagedProjectGUID());
        }

        /// <summary>
        /// Removes the same entries as Invalidate but sends no notification.
        /// </summary>
        public void InvalidateSilently(IVcsFileNames fileNames)
        {
            this.InvalidateCache(fileNames);
        }

        private List<string> InvalidateCache(IVcsFileNames fileNames)
        {
            var fileNamesList = new List<string>();
            var fileNamesCount = fileNames.GetCount();
            for (var i = 0; i < fileNamesCount; i++)
            {
                var path = fileNames.GetItems(i);
                fileNamesList.AddRange(this.InvalidateItem(path));
            }

            return fileNamesList;
        }

        void IVcsBackgroundService.ClearCache(string path)
        {
            ClearCache(path);
        }

        /// <summary>
        /// Removes every key that starts with path, ignoring case, and returns the removed keys. A
        /// null path matches every key and empties the cache.
        /// </summary>
        private IEnumerable<string> ClearCache(string path)
        {
            return cache.RemoveAll(f => f.StartsWith(path ?? String.Empty, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Notifications are sent even when nothing was removed; in that case the file list is
        /// empty.
        /// </summary>
        public void InvalidateDirectoryTree(string path, string projectGuid = "")
        {
            var allKeys = this.ClearCache(path);

            this.BroadcastFilesChanged(allKeys, projectGuid);
        }

        /// <summary>
        /// Returns cached entries for files under folderPath, skipping keys that are existing
        /// directories. Recursive mode requires a separator after the folder, so C:\a does not
        /// match C:\ab\x.txt. Non-recursive mode keeps only direct children: for C:\a, the key
        /// C:\a\f.txt leaves \f.txt, whose directory is \, while C:\a\b\f.txt leaves \b.
        /// </summary>
        public IReadOnlyCollection<VcsProjectMetadata> GetCachedFilesInFolder(string folderPath, bool recursive)
        {
            return cache.GetAll(
                x => x.StartsWith(folderPath, StringComparison.OrdinalIgnoreCase)
                && !fileSystemService.IsDirectoryExists(x)
                && (recursive
                    ? (x.Length == folderPath.Length || folderPath.EndsWith("\\") || x[folderPath.Length] == '\\')
                    : (x.Length > folderPath.Length && Path.GetDirectoryName(x.Substring(folderPath.Length)) == "\\")));
        }

        /// <summary>
        /// Returns the entry as it was before any queued fetch, so with background posting its
        /// Revisions can still be null on return.
        /// </summary>
        private VcsProjectMetadata GetOrUpdateRevisions(IVcsProject vcsProject, string filePath, bool background)
        {
            VcsProjectMetadata metadata = this.Get(filePath);

            if (NeedUpdateRevisions(metadata))
            {
                if (background && vcsProject.IsThreadSafe())
                {
                    this.getRevisionsBlock.Post(vcsProject, filePath);
                }
                else
                {
                    this.UpdateRevisions(vcsProject, filePath);
                }
            }

            return metadata;
        }

        /// <summary>
        /// Fetches revisions for the path and hands them to SetRevisions. It runs either on the
        /// caller's thread or on the revision queue's worker.
        /// </summary>
        private void UpdateRevisions(IVcsProject vcsProject, string filePath)
        {
            IVcsRevisions vcsRevisions = vcsProject.GetRevisions(filePath, null);

            this.SetRevisions(filePath, vcsRevisions);
        }

        private VcsProjectMetadata GetOrUpdateLocation(IVcsProject vcsProject, string filePath)
        {
            VcsProjectMetadata metadata = Get(filePath);

            if (metadata.Location == null)
            {
                metadata = this.UpdateLocation(metadata, vcsProject);
            }

            return metadata;
        }

        private VcsProjectMetadata UpdateLocation(VcsProjectMetadata metadata, IVcsProject vcsProject)
        {
            var fileName = metadata.Key;
            // A null location is stored as an empty string, so the null check in
            // GetOrUpdateLocation stops refetching it.
            metadata.Location = vcsProject.GetLocationInRepository(fileName) ?? String.Empty;
            cache.AddOrUpdate(metadata);
            // Kind 5 (location changed) is broadcast for this one file, with empty extra text and
            // an empty project GUID.
            mainTreadDispatcher.BeginInvoke(new Action(() =>
            {
                INotification notification = notificationService.CreateVcsNotification(5, fileName, "", "");
                client.BroadcastNotification(notification);
            }));
            return metadata;
        }

        /// <summary>
        /// Stores the reported status and returns true. If the entry already has an allocated
        /// status equal to the new one, nothing is written and false keeps the path out of the
        /// changed list.
        /// </summary>
        private bool SetStatus(string path, TVCSStatusSet tvcsStatusSet)
        {
            VcsProjectMetadata vcsFileMetadata = this.Get(path);

            if (vcsFileMetadata.StatusSet.Allocated && tvcsStatusSet.Equals(vcsFileMetadata.StatusSet))
            {
                return false;
            }

            vcsFileMetadata.StatusSet = tvcsStatusSet;
            this.cache.AddOrUpdate(vcsFileMetadata);
            return true;
        }

        /// <summary>
        /// Sends all three notifications with the same newline-joined list, directly on the calling
        /// thread rather than through the dispatcher.
        /// </summary>
        private void BroadcastFilesChanged(IEnumerable<string> fileNames, string projectGuid)
        {
            string fileNamesString = string.Join(Environment.NewLine, fileNames);
            this.client.BroadcastNotification(this.notificationService.CreateVcsNotification(2, fileNamesString, "", projectGuid)); // UpdateStatus
            this.client.BroadcastNotification(this.notificationService.CreateVcsNotification(3, fileNamesString, "", projectGuid)); // UpdateRevisions
            this.client.BroadcastNotification(this.notificationService.CreateVcsNotification(5, fileNamesString, "", projectGuid)); // LocationChanged
        }

        /// <summary>
        /// Get-or-create: a missing or expired key gets a new empty entry that is stored at once,
        /// so callers always receive an object. An empty key still gets an entry, but the cache
        /// refuses to store it.
        /// </summary>
        private VcsProjectMetadata Get(string key)
        {
            VcsProjectMetadata result = cache.Get(key);

            if (result == null)
            {
                result = new VcsProjectMetadata(key);
                cache.AddOrUpdate(result);
            }

            return result;
        }
    }
}
