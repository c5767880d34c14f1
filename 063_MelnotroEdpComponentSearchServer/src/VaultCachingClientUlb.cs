/*
 * Extends ComponentSearchVaultClient with lookups that return ULB interfaces. Each lookup queries
 * the base client and converts the result with ToUlb. Single-object lookups return null when
 * nothing matches.
 */
using Melnotro.Dxp.Classes;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.ServerWrapper.Utils;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Sdk.DxpAppServer;
using Rt_EDMS;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Edp.ComponentSearch.ServerWrapper
{
	internal class VaultCachingClientUlb : ComponentSearchVaultClient, IVaultCachingClientUlb
	{
		public VaultCachingClientUlb(
			string baseDataPath,
			string serviceUrl,
			string searchServiceUrl,
			string vaultGuid,
			string vaultName,
			string userGuid,
			bool enableBackgroundCaching,
			int backgroundCachingThreads,
			IAfsConnectionInfo connectionInfo,
			ILogger? logger = null) : base(baseDataPath, serviceUrl, searchServiceUrl, vaultGuid, vaultName, userGuid,
			enableBackgroundCaching, backgroundCachingThreads, connectionInfo, logger)
		{
		}

		/// <summary>
		/// The server name comes from the HRID of the vault info.
		/// </summary>
		public string GetServerName() => VaultInfo.HRID;

		/// <summary>
		/// Wraps the single guid in a list, keeps the first match, and returns null when the result
		/// is empty.
		/// </summary>
		public IULB_ItemRevision? GetItemRevisionUlb(string guid) => GetItemRevisions(new List<string> { guid }, new VaultRequestOptions(new[] { VaultRequestOption.GetObjectItemRevision })).FirstOrDefault()?.ToUlb();

		/// <summary>
		/// Single quotes are doubled before the guid goes into the filter string, so O'B becomes
		/// 'O''B' and the quote stays inside the literal.
		/// </summary>
		public IEnumerable<IULB_ItemRevisionLink> GetItemRevisionLinksUlb(string parentItemRevisionGuid) => GetItemRevisionLinks($"PARENTITEMREVISIONGUID IN ('{parentItemRevisionGuid?.Replace("'", "''")}')").Select(x => x.ToUlb());

		public IULB_LifeCycleState? GetLifeCycleStateUlb(string lifeCycleStateGuid) => GetLifeCycleStates(new List<string>{lifeCycleStateGuid}).FirstOrDefault()?.ToUlb();

		/// <summary>
		/// Uses the same quote doubling as the link query, asks for folder objects, and returns
		/// null when no folder matches.
		/// </summary>
		public IULB_Folder? GetFolderUlb(string folderGuid) => GetFolders($"GUID IN ('{folderGuid?.Replace("'", "''")}')", new VaultRequestOptions(new[] { VaultRequestOption.GetObjectFolder })).FirstOrDefault()?.ToUlb();

		/// <summary>
		/// Blocks on the async caching service through AsyncHelper.RunSync, so callers stay
		/// synchronous and the call holds the thread until it finishes.
		/// </summary>
		public string GetRevisionFolderPath(string revisionGuid) =>
			AsyncHelper.RunSync(() => base.RevisionCachingService.GetRevisionFolderPathAsync(this, revisionGuid));
	}
}
