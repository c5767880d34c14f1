/*
 * Declares an internal sheet cache keyed by a sheet file path together with a project file path.
 * The copy's multimap shows that one sheet path can hold entries for several projects. Besides
 * lookup, update, rename and removal, it exposes a per-entry sync object and a loading lock taken
 * and released through separate calls. Waiting for loading takes only the sheet path.
 */
using Melnotro.Sch.Base.Collections;
using Melnotro.Sch.DataModel.Objects;

namespace Melnotro.Sch.Core.SheetsCache;
internal interface ISheetsCacheManager
{
    bool TryGetSheet(string filePath, string projectFilePath, out SchDataSheet sheet);
    void AddOrUpdateSheet(string filePath, string projectFilePath, SchDataSheet sheet);
    void RenameSheet(string oldFilePath, string newFilePath, string projectFilePath);
    void RenameProjectOfSheet(string filePath, string oldProjectFilePath, string newProjectFilePath);
    void RemoveSheet(string filePath, string projectFilePath);
    object GetOrAddSheetsCacheSyncObject(string filePath, string projectFilePath);
    void GetProjectSheetLoadingLock(string filePath, string projectFilePath);
    void ReleaseProjectSheetLoadingLock(string filePath, string projectFilePath);
    void WaitForProjectSheetLoadingToFinish(string filePath);
    MultiMap<string, (string ProjectFilePath, SheetInfo Info)> GetSheetsCacheCopy();
}
