using System.Collections.Generic;
using Melnotro.VersionControl.Contracts.Models;

namespace Melnotro.VersionControl.Contracts.Interfaces
{
    /// <summary>The local history of files: their kept versions and auto-backups.</summary>
    public interface ILocalHistoryService
    {
        IEnumerable<LocalHistoryItem> GetHistory(string fileName, bool showAutobackups);

        void OpenVersion(string fileName, LocalHistoryItem item);

        /// <summary>A copy of the version under the file's name, in a folder of its own; null when it could not be had.</summary>
        string GetVersionFileName(string fileName, LocalHistoryItem item);

        void Compare(string fileName, LocalHistoryItem item1, LocalHistoryItem item2, bool usePCBCopperDifference);

        void Revert(string fileName, LocalHistoryItem item);

        void DeleteVersions(IEnumerable<LocalHistoryItem> items);

        /// <summary>False when the label was declined or could not be set.</summary>
        bool TryLabelVersion(LocalHistoryItem item);

        /// <summary>Removes the files' history the purge data names; false when nothing was purged.</summary>
        bool TryPurgeHistory(IEnumerable<string> fileNames, PurgeHistoryData purgeData);
    }
}
