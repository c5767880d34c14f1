/*
 * Contract for a per-revision folder cache. Callers pass the vault client plus an optional
 * TaskScheduler and priority flag, and get folder paths back.
 */
using Melnotro.Edp.Search.Common.Interfaces.Tasks;
using Melnotro.Sdk.DxpAppServer;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Melnotro.Edp.Search.Common.AFS
{
    public interface IRevisionCachingService
    {
        Task<string> GetRevisionFolderPathAsync(VaultClient vaultClient, string revisionId, TaskScheduler scheduler = null, bool highPriority = false);

        /// <summary>
        /// Plural form of the call above, taking a sequence of revision ids.
        /// </summary>
        Task<IEnumerable<string>> GetRevisionsFolderPathAsync(VaultClient vaultClient, IEnumerable<string> revisionId, TaskScheduler scheduler = null, bool highPriority = false);

        bool IsRevisionCacheExists(string serverGuid, string revisionGuid);
    }
}
