/*
 * Caches loaded schematic sheets in memory, keyed case-insensitively by file path, and each path
 * can hold several records that differ by project path, where "<undefined>" marks a free sheet.
 * Writers first lock a per-sheet object from GetOrAddSheetsCacheSyncObject, and the internal
 * helpers then take the global multiMapsSyncObject. Every helper resolves records through
 * TryGetValueRecord, with its free-sheet and active-project fallbacks. A separate set of
 * ManualResetEventSlim records lets readers wait for a project's sheet load:
 * GetProjectSheetLoadingLock registers the event before loading, ReleaseProjectSheetLoadingLock
 * sets and drops it afterwards, and WaitForProjectSheetLoadingToFinish blocks on it in between. A
 * cached entry counts as a hit only while the file's last write time matches the stored one.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using Melnotro.Sch.Base.Collections;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.Interfaces.Compilation;

using NLog;

namespace Melnotro.Sch.Core.SheetsCache
{
    internal class SheetsCacheManager : ISheetsCacheManager
    {
        #region Fields

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Guards all three multimaps; every read or change of them happens inside this lock, and
        /// writers take it only after their per-sheet object, never the other way round.
        /// </summary>
        private readonly object multiMapsSyncObject = new();

        /// <summary>
        /// Sheet records by file path; one path may carry several records that differ by project
        /// path, with "&lt;undefined&gt;" standing for a free sheet.
        /// </summary>
        private readonly MultiMap<string, (string ProjectFilePath, SheetInfo Info)> sheetsCache
            = new(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Per-sheet lock objects, keyed and resolved the same way as sheetsCache;
        /// RemoveSheetInternal drops them together with the sheet record.
        /// </summary>
        private readonly MultiMap<string, (string ProjectFilePath, object SyncObject)> sheetsCacheSyncObjects
            = new(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// One unset event per file and project whose sheet is being loaded; a record exists only
        /// between GetProjectSheetLoadingLock and ReleaseProjectSheetLoadingLock.
        /// </summary>
        private readonly MultiMap<string, (string ProjectFilePath, ManualResetEventSlim ResetEvent)> projectSheetsLoadingResetEvents
            = new(StringComparer.OrdinalIgnoreCase);

        #endregion

        #region Public member functions

        /// <summary>
        /// Returns the cached sheet only when a record resolves for the path and project and the
        /// file's current last write time equals the stored one. A stale record gives false but
        /// stays cached until it is overwritten or removed.
        /// </summary>
        public bool TryGetSheet(string filePath, string projectFilePath, out SchDataSheet sheet)
        {
            Logger.Trace("SheetsCacheManager.TryGetSheet (FilePath:{0}, ProjectFilePath:{1})"
                , filePath
                , projectFilePath);

            // Cleared first so that every false return, including the stale-time case, leaves
            // sheet null.
            sheet = null;
            if (string.IsNullOrEmpty(filePath))
            {
                return false;
            }

            lock (multiMapsSyncObject)
            {
                // The lookup can move a free-sheet record under projectFilePath (see
                // TryGetValueRecord), so even this read needs the global lock.
                var isSheetFound = TryGetSheetRecord(filePath, projectFilePath, out var sheetRecord);
                if (isSheetFound)
                {
                    var info = sheetRecord.Info;

                    // A save after caching changes the time on disk, e.g. stored T1 against a
                    // later T2, so the caller gets a miss and must reload.
                    if (info.LastWriteTime != FileHelper.GetLastWriteTime(filePath))
                    {
                        return false;
                    }

                    sheet = info.Sheet;
                }

                return isSheetFound;
            }
        }

        /// <summary>
        /// Stores the sheet with the file's current last write time, replacing whatever record
        /// resolves for this path and project; the per-sheet lock is taken here and the global lock
        /// inside AddOrUpdateSheetInternal.
        /// </summary>
        public void AddOrUpdateSheet(string filePath, string projectFilePath, SchDataSheet sheet)
        {
            Logger.Trace("SheetsCacheManager.AddOrUpdateSheet (FilePath:{0}, ProjectFilePath:{1})"
                , filePath
                , projectFilePath);

            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }

            lock (GetOrAddSheetsCacheSyncObject(filePath, projectFilePath))
            {
                // The write time is read when the sheet is stored, so TryGetSheet compares against
                // the moment of caching.
                AddOrUpdateSheetInternal(filePath, projectFilePath, new SheetInfo(sheet, FileHelper.GetLastWriteTime(filePath)));
            }
        }
        
        /// <summary>
        /// Moves a cached record to a new path within the same project. Sync objects are created
        /// for both paths if missing; RemoveSheetInternal discards the old one, while the new one
        /// stays for later callers. An empty newFilePath removes the record without re-adding it.
        /// </summary>
        public void RenameSheet(string oldFilePath, string newFilePath, string projectFilePath)
        {
            Logger.Trace("SheetsCacheManager.RenameSheet (OldFilePath:{0}, NewFilePath:{1}, ProjectFilePath:{2})"
                , oldFilePath
                , newFilePath
                , projectFilePath);

            if (string.IsNullOrEmpty(oldFilePath))
            {
                return;
            }

            // Both the old and new path locks are held so no other writer touches either entry
            // mid-move. They are always taken in path order, whatever the rename direction.
            var oldSyncObject = GetOrAddSheetsCacheSyncObject(oldFilePath, projectFilePath);
            var newSyncObject = GetOrAddSheetsCacheSyncObject(newFilePath, projectFilePath);
            // Equal paths compare as 0, so both calls return the same object and the nested lock
            // simply re-enters the monitor already held.
            var isOldFirst = StringComparer.OrdinalIgnoreCase.Compare(oldFilePath, newFilePath) <= 0;
            lock (isOldFirst ? oldSyncObject : newSyncObject)
            {
                lock (isOldFirst ? newSyncObject : oldSyncObject)
                {
                    RenameSheetInternal(oldFilePath, newFilePath, projectFilePath);
                }
            }
        }

        /// <summary>
        /// Moves the record of one file from oldProjectFilePath to newProjectFilePath. Because
        /// lookup falls back to a free record, a free sheet at this path is moved to the new
        /// project too; if nothing resolves, the cache is left as is.
        /// </summary>
        public void RenameProjectOfSheet(string filePath, string oldProjectFilePath, string newProjectFilePath)
        {
            Logger.Trace("SheetsCacheManager.RenameProjectOfSheet (FilePath:{0}, OldProjectFilePath:{1}, NewProjectFilePath:{2})"
                , filePath
                , oldProjectFilePath
                , newProjectFilePath);

            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }

            // The old and new project locks are taken in project path order.
            var oldProjectSyncObject = GetOrAddSheetsCacheSyncObject(filePath, oldProjectFilePath);
            var newProjectSyncObject = GetOrAddSheetsCacheSyncObject(filePath, newProjectFilePath);
            var isOldProjectFirst = StringComparer.OrdinalIgnoreCase.Compare(oldProjectFilePath, newProjectFilePath) <= 0;
            lock (isOldProjectFirst ? oldProjectSyncObject : newProjectSyncObject)
            {
                lock (isOldProjectFirst ? newProjectSyncObject : oldProjectSyncObject)
                {
                    RenameProjectOfSheetInternal(filePath, oldProjectFilePath, newProjectFilePath);
                }
            }
        }

        /// <summary>
        /// Removes both the sheet record and its sync object; the next
        /// GetOrAddSheetsCacheSyncObject for this path and project creates a new object.
        /// </summary>
        public void RemoveSheet(string filePath, string projectFilePath)
        {
            Logger.Trace("SheetsCacheManager.RemoveSheet (FilePath:{0}, ProjectFilePath:{1})"
                , filePath
                , projectFilePath);

            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }

            lock (GetOrAddSheetsCacheSyncObject(filePath, projectFilePath))
            {
                RemoveSheetInternal(filePath, projectFilePath, out _);
            }
        }

        /// <summary>
        /// Returns the lock object for a sheet in a project, creating one if no record resolves.
        /// Resolution uses TryGetValueRecord, so a project query can reuse, and re-key, the object
        /// of a free sheet at the same path. Callers lock the result only after this method has
        /// released the global lock.
        /// </summary>
        public object GetOrAddSheetsCacheSyncObject(string filePath, string projectFilePath)
        {
            Logger.Trace("SheetsCacheManager.GetOrAddSheetsCacheSyncObject (FilePath:{0}, ProjectFilePath:{1})"
                , filePath
                , projectFilePath);

            if (string.IsNullOrEmpty(filePath))
            {
                // An empty path gets a new object on each call, so locking it excludes no other
                // caller.
                return new object();
            }

            lock (multiMapsSyncObject)
            {
                if (!TryGetSheetSyncObjectRecord(filePath, projectFilePath, out var sheetSyncObjectRecord))
                {
                    /*
                     * There is a synchronization object for each project sheet loading 
                     * and each standalone (free) document record.
                     */
                    sheetsCacheSyncObjects.Add(filePath, sheetSyncObjectRecord = (projectFilePath, new object()));
                }

                return sheetSyncObjectRecord.SyncObject;
            }
        }

        /// <summary>
        /// Does not block; it registers an unset event for the file and project if none exists, so
        /// waiters that come later have something to wait on. Repeated calls for the same pair add
        /// nothing.
        /// </summary>
        public void GetProjectSheetLoadingLock(string filePath, string projectFilePath)
        {
            Logger.Trace("SheetsCacheManager.GetProjectSheetLoadingLock (FilePath:{0}, ProjectFilePath:{1})"
                , filePath
                , projectFilePath);

            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }

            lock (multiMapsSyncObject)
            {
                // Project paths are compared ignoring case, like the map keys, so paths that
                // differ only in case share one event.
                if (!projectSheetsLoadingResetEvents.TryGetValue(filePath, out var projectSheetLoadingResetEvents)
                    || projectSheetLoadingResetEvents.All(sheetResetEvRecord => !sheetResetEvRecord.ProjectFilePath.Equals(projectFilePath, StringComparison.OrdinalIgnoreCase)))
                {
                    projectSheetsLoadingResetEvents.Add(filePath, (projectFilePath, new ManualResetEventSlim()));
                }
            }
        }

        public void ReleaseProjectSheetLoadingLock(string filePath, string projectFilePath)
        {
            Logger.Trace("SheetsCacheManager.ReleaseProjectSheetLoadingLock (FilePath:{0}, ProjectFilePath:{1})"
                , filePath
                , projectFilePath);

            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }

            lock (multiMapsSyncObject)
            {
                if (projectSheetsLoadingResetEvents.TryGetValue(filePath, out var projectSheetLoadingResetEvents))
                {
                    // A missing match yields the default tuple with a null ResetEvent, which the
                    // next check turns into a no-op.
                    var projectSheetLoadingResetEvent = projectSheetLoadingResetEvents.FirstOrDefault(sheetResetEvRecord => sheetResetEvRecord.ProjectFilePath.Equals(projectFilePath, StringComparison.OrdinalIgnoreCase));
                    if (projectSheetLoadingResetEvent.ResetEvent is not null)
                    {
                        // The event is set before its record is removed, so threads already
                        // waiting on it wake, and later waiters find no record and return at once.
                        projectSheetLoadingResetEvent.ResetEvent.Set();
                        projectSheetsLoadingResetEvents.Remove(filePath, projectSheetLoadingResetEvent);
                    }
                }
            }
        }

        /// <summary>
        /// Blocks until the file's loading event is set or one minute passes; the result of Wait is
        /// ignored, so the caller goes on either way.
        /// </summary>
        public void WaitForProjectSheetLoadingToFinish(string filePath)
        {
            Logger.Trace("SheetsCacheManager.WaitForProjectSheetLoadingToFinish (FilePath:{0})", filePath);

            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }

            ManualResetEventSlim projectSheetLoadingResetEvent = null;

            lock (multiMapsSyncObject)
            {
                if (projectSheetsLoadingResetEvents.TryGetValue(filePath, out var projectSheetLoadingResetEvents))
                {
                    // With a single loading record, its event is used whatever its project; with
                    // several, the active project picks one, and no match means no wait.
                    if (projectSheetLoadingResetEvents.Count == 1)
                    {
                        projectSheetLoadingResetEvent = projectSheetLoadingResetEvents[0].ResetEvent;
                    }
                    else
                    {
                        var projectFilePath = IoCProvider.Resolve<ISchDynamicCompilatorExt>().GetActiveProject();
                        projectSheetLoadingResetEvent = projectSheetLoadingResetEvents.FirstOrDefault(sheetResetEvRecord => sheetResetEvRecord.ProjectFilePath.Equals(projectFilePath, StringComparison.OrdinalIgnoreCase)).ResetEvent;
                    }
                }
            }

            // The wait runs outside the global lock, since ReleaseProjectSheetLoadingLock needs
            // that lock to set the event.
            if (projectSheetLoadingResetEvent is not null && !projectSheetLoadingResetEvent.IsSet)
            {
                Logger.Trace("SheetsCacheManager.WaitForProjectSheetLoadingToFinish (FilePath:{0}) - Waiting for the loading to finish...", filePath);
                projectSheetLoadingResetEvent.Wait(TimeSpan.FromMinutes(1.0));
                Logger.Trace("SheetsCacheManager.WaitForProjectSheetLoadingToFinish (FilePath:{0}) -                                  ...and it's finished.", filePath);
            }
        }

        /// <summary>
        /// Builds a new MultiMap from sheetsCache while holding the global lock, so no writer
        /// changes the map during construction.
        /// </summary>
        public MultiMap<string, (string ProjectFilePath, SheetInfo Info)> GetSheetsCacheCopy()
        {
            lock (multiMapsSyncObject)
            {
                return new MultiMap<string, (string ProjectFilePath, SheetInfo Info)>(sheetsCache);
            }
        }

        #endregion

        #region Not public member functions

        /// <summary>
        /// Resolves a record in either map. A "&lt;undefined&gt;" query returns the only record if
        /// there is one, else the free record, else retries with the active project. Any other
        /// query takes that project's record, else adopts the free record and re-keys it in the
        /// map. Example: records [("&lt;undefined&gt;", X)] and a query for "P.prj" find no P
        /// record, take the free one, leave [("P.prj", X)] and return X.
        /// </summary>
        private static bool TryGetValueRecord<T>(
              MultiMap<string, (string ProjectFilePath, T Value)> multiMap
            , string filePath
            , string projectFilePath
            , out (string ProjectFilePath, T Value) valueRecord)
        {
            bool isValueFound = false;
            valueRecord = default;

            if (multiMap.TryGetValue(filePath, out var valueRecords))
            {
                if ("<undefined>".Equals(projectFilePath))
                {
                    // For a free sheet.
                    if (valueRecords.Count == 1)
                    {
                        isValueFound = true;
                        valueRecord = valueRecords[0];
                    }
                    else
                    {
                        valueRecord = valueRecords.FirstOrDefault(valRecord => "<undefined>".Equals(valRecord.ProjectFilePath));

                        // A null Value here is the default tuple from FirstOrDefault, meaning no
                        // free record exists.
                        if (valueRecord.Value is not null)
                        {
                            isValueFound = true;
                        }
                        else
                        {
                            /*
                             * If it's a project sheet but not free, then we should use a current project.
                             */
                            projectFilePath = IoCProvider.Resolve<ISchDynamicCompilatorExt>().GetActiveProject();
                        }
                    }
                }

                // Reached for any named project, and for a "<undefined>" query with several
                // records and no free one, which by now carries the active project path.
                if (!isValueFound)
                {
                    valueRecord = valueRecords.FirstOrDefault(valRecord => valRecord.ProjectFilePath.Equals(projectFilePath, StringComparison.OrdinalIgnoreCase));

                    if (valueRecord.Value is not null)
                    {
                        isValueFound = true;
                    }
                    else
                    {
                        // We return the free sheet in this case too.
                        var freeSheetRecord = valueRecords.FirstOrDefault(valRecord => "<undefined>".Equals(valRecord.ProjectFilePath));

                        if (freeSheetRecord.Value is not null)
                        {
                            isValueFound = true;

                            /*
                             * And since now we know which sheet we actually need, we start to cache it for that sheet, this way it won't be
                             * messed up later.
                             */
                            valueRecord = (projectFilePath, freeSheetRecord.Value);
                            // After the re-key, other named projects asking for this path find
                            // neither their own record nor a free one and get false.
                            multiMap.Remove(filePath, freeSheetRecord);
                            multiMap.Add(filePath, valueRecord);
                        }
                    }
                }
            }

            return isValueFound;
        }

        /// <summary>
        /// Keeps the project path of the record it replaces, so an update resolved through a
        /// fallback stays under that record's key. Example: with only ("P.prj", old) cached, an
        /// update for "&lt;undefined&gt;" resolves the single record, removes it and adds ("P.prj",
        /// new).
        /// </summary>
        private void AddOrUpdateSheetInternal(
            string filePath,
            string projectFilePath,
            SheetInfo sheetInfo)
        {
            lock (multiMapsSyncObject)
            {
                if (TryGetSheetRecord(filePath, projectFilePath, out var sheetRecord))
                {
                    sheetsCache.Remove(filePath, sheetRecord);
                    projectFilePath = sheetRecord.ProjectFilePath;
                }
                sheetsCache.Add(filePath, (projectFilePath, sheetInfo));
            }
        }

        private void RenameSheetInternal(
            string oldFilePath,
            string newFilePath,
            string projectFilePath)
        {
            // The global lock is held across removal and re-add, so a reader never sees the sheet
            // missing in between.
            lock (multiMapsSyncObject)
            {
                // The re-added SheetInfo is the one taken out, keeping its stored write time; if
                // nothing resolves under the old path, nothing is added.
                if (RemoveSheetInternal(oldFilePath, projectFilePath, out var sheetInfo)
                    && !string.IsNullOrEmpty(newFilePath))
                {
                    AddOrUpdateSheetInternal(newFilePath, projectFilePath, sheetInfo);
                }
            }
        }

        private void RenameProjectOfSheetInternal(
            string filePath,
            string oldProjectFilePath,
            string newProjectFilePath)
        {
            lock (multiMapsSyncObject)
            {
                if (RemoveSheetInternal(filePath, oldProjectFilePath, out var sheetInfo))
                {
                    AddOrUpdateSheetInternal(filePath, newProjectFilePath, sheetInfo);
                }
            }
        }

        /// <summary>
        /// Drops the sync object record even when there is no sheet record; the return value and
        /// sheetInfo report only whether a sheet record was removed.
        /// </summary>
        private bool RemoveSheetInternal(string filePath, string projectFilePath, out SheetInfo sheetInfo)
        {
            lock (multiMapsSyncObject)
            {
                if (TryGetSheetSyncObjectRecord(filePath, projectFilePath, out var sheetObjectSyncRecord))
                {
                    sheetsCacheSyncObjects.Remove(filePath, sheetObjectSyncRecord);
                }

                if (TryGetSheetRecord(filePath, projectFilePath, out var sheetRecord)
                    && sheetsCache.Remove(filePath, sheetRecord))
                {
                    sheetInfo = sheetRecord.Info;
                    return true;
                }
                else
                {
                    sheetInfo = null;
                    return false;
                }
            }
        }

        /// <summary>
        /// These wrappers only pick the map for TryGetValueRecord, so sheets and their sync objects
        /// resolve by the same fallback rules.
        /// </summary>
        private bool TryGetSheetRecord(string filePath, string projectFilePath, out (string ProjectFilePath, SheetInfo Info) sheetRecord)
        {
            return TryGetValueRecord(sheetsCache, filePath, projectFilePath, out sheetRecord);
        }

        private bool TryGetSheetSyncObjectRecord(string filePath, string projectFilePath, out (string ProjectFilePath, object SyncObject) sheetSyncObjectRecord)
        {
            return TryGetValueRecord(sheetsCacheSyncObjects, filePath, projectFilePath, out sheetSyncObjectRecord);
        }

        #endregion
    }
}
