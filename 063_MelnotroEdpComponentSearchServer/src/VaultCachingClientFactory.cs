/*
 * Hands out a vault caching client only for the server that matches the last offline connection
 * reported by ServerSearchSourceProvider. The factory keeps one client and its connection info,
 * and it rebuilds the client under a lock whenever that connection info changes.
 */
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.ServerWrapper.Services;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.Search.Common.X2;

namespace Melnotro.Edp.ComponentSearch.ServerWrapper
{
	public class VaultCachingClientFactory : IVaultCachingClientFactory
	{
		/// <summary>
		/// Static, so every factory instance serializes on the same lock.
		/// </summary>
		private static readonly object clientLock = new object();

		private IAfsConnectionInfo? offlineConnectionInfo;

		private VaultCachingClientUlb? offlineClient;

		public bool TryGetClient(string serverGuid, out IVaultCachingClientUlb? client)
		{
			var lastOfflineConnectionInfo = GetLastOfflineConnectionInfo(serverGuid);
			if (lastOfflineConnectionInfo is null)
			{
				client = null;
				return false;
			}

			lock (clientLock)
			{
				// The != check compares references through the interface type, so a new connection
				// info object with equal values still forces a rebuild.
				if (offlineClient is null || offlineConnectionInfo != lastOfflineConnectionInfo)
				{
					// Disposes the previous client before replacing it, so two clients for the
					// cached connection are never held at once.
					offlineClient?.Dispose();
					offlineConnectionInfo = lastOfflineConnectionInfo;
					offlineClient = GetVaultCachingClient(lastOfflineConnectionInfo);
				}

				client = offlineClient;
			}

			return true;
		}

		private static IAfsConnectionInfo? GetLastOfflineConnectionInfo(string serverGuid)
		{
			var lastConnectionInfo = ServerSearchSourceProvider.GetLastOfflineConnectionInfo();
			// A serverGuid that differs from the last offline connection's Id yields null, and
			// TryGetClient then returns false.
			if (lastConnectionInfo is null || serverGuid != lastConnectionInfo.Id)
			{
				return null;
			}

			return lastConnectionInfo;
		}

		private static VaultCachingClientUlb GetVaultCachingClient(IAfsConnectionInfo conn)
		{
			// Background caching is off (false, 0 threads), so the client fetches only what is
			// asked.
			return new VaultCachingClientUlb(Melnotro.Edp.Search.Common.X2.Utils.GetSpecialFolderMelnotroAllUserApplicationData(),
				conn.ServerUrl,
				conn.SearchServiceUrl,
				conn.Id,
				conn.Name,
				conn.UserGuid,
				false,
				0,
				conn
				)
			{
				SessionID = "-1",
			};
		}
	}
}
