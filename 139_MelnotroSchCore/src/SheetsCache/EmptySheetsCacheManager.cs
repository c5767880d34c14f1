/*
 * Implements the sheets cache contract without caching anything. Every lookup misses with a null
 * sheet, every add, rename and remove is discarded, the three loading-lock methods return at once,
 * and the cache copy is null. Callers that lock on the sync object are never serialized, because
 * each call returns a new object.
 */
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.Base.Collections;

namespace Melnotro.Sch.Core.SheetsCache
{
    class EmptySheetsCacheManager : ISheetsCacheManager
    {
        public bool TryGetSheet(string filePath, string projectFilePath, out SchDataSheet sheet)
        {
            sheet = null;
            return false;
        }

        public void AddOrUpdateSheet(string filePath, string projectFilePath, SchDataSheet sheet)
        {

        }

        public void RenameSheet(string oldFilePath, string newFilePath, string projectFilePath)
        {
        }

        public void RenameProjectOfSheet(string filePath, string oldProjectFilePath, string newProjectFilePath)
        {
        }

        public void RemoveSheet(string filePath, string projectFilePath)
        {
        }

        public object GetOrAddSheetsCacheSyncObject(string filePath, string projectFilePath)
        {
            // A new object per call means no two callers ever lock on the same instance.
            return new object();
        }

        public void GetProjectSheetLoadingLock(string filePath, string projectFilePath)
        {
        }

        public void ReleaseProjectSheetLoadingLock(string filePath, string projectFilePath)
        {
        }

        public void WaitForProjectSheetLoadingToFinish(string filePath)
        {
        }

        public MultiMap<string, (string, SheetInfo)> GetSheetsCacheCopy()
        {
            // Callers get null rather than an empty map, so they must check for it before
            // iterating.
            return null;
        }
    }
}
