/*
 * Caches answers from the client for document kinds by path, default extensions by kind, UI
 * feature flags and four special folder paths. The three dictionary caches go through GetOrAdd. It
 * reads under a shared lock, queries the client on the main context with no lock held, then stores
 * the result under the write lock unless another thread stored one first. The folders are fetched
 * together once and published with folderSystem set last, so a non-null folderSystem means all
 * four are set. Nothing is ever removed from the caches.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using RT_ClientServerInterface;

namespace Melnotro.Sch.Base.Utils
{
    public class ClientUtils
    {
        private string folderSystem;
        private string folderDesignTemplates;
        private string folderSystemTemplates;
        private string folderAllUserApplicationData;

        /// <summary>
        /// Guards all three dictionaries and the folder writes. It is never held while waiting on
        /// the main context, so a main thread that needs the lock cannot block a worker that is
        /// waiting on it.
        /// </summary>
        private readonly ReaderWriterLockSlim locker = new ReaderWriterLockSlim();
        /// <summary>
        /// Keys compare ordinally and ignore case, so two paths that differ only in letter case
        /// share one cache entry.
        /// </summary>
        private readonly Dictionary<string, string> documentKinds = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, bool> features = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> documentKindToExtension = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public static ClientUtils Instance { get; } = new ClientUtils();

        /// <summary>
        /// Returns the cached value, or computes, stores and returns it. Two threads that miss at
        /// the same time may both call getFunc. The second check under the write lock keeps
        /// whichever result was stored first and drops the other. Off the main thread in no-GUI
        /// mode, MainContextSync returns default(T) without calling getFunc, and that default is
        /// cached as well.
        /// </summary>
        private T GetOrAdd<T>(Dictionary<string, T> dictionary, string key, Func<T> getFunc)
        {
            locker.EnterReadLock();
            try
            {
                if (dictionary.TryGetValue(key, out var value)) return value;
            }
            finally
            {
                locker.ExitReadLock();
            }

            //Function must be run on MainContext
            var result = ContextSwitcher.MainContextSync(getFunc);
            
            locker.EnterWriteLock();
            try
            {
                if (dictionary.TryGetValue(key, out var value)) return value;
                dictionary.Add(key, result);
                return result;
            }
            finally
            {
                locker.ExitWriteLock();
            }
        }

        /// <summary>
        /// A null or empty path returns empty without touching the cache or the client. When no
        /// client is passed and none is registered, an empty kind is cached for that path. The
        /// client argument only matters on the first lookup of a path.
        /// </summary>
        public string GetDocumentKindFromDocumentPath(string documentPath, IClient client = null)
        {
            if (string.IsNullOrEmpty(documentPath)) return string.Empty;
            return GetOrAdd(documentKinds, documentPath, () =>
            {
                client = client ?? IoCProvider.ResolveOptional<IClient>();
                if (client == null) return string.Empty;
                return client.GetDocumentKindFromDocumentPath(documentPath);
            });
        }

        public string GetDefaultExtensionForDocumentKind(string docKind, IClient client = null)
        {
            return GetOrAdd(documentKindToExtension, docKind, () =>
            {
                client = client ?? IoCProvider.ResolveOptional<IClient>();
                if (client == null) return string.Empty;
                return client.GetDefaultExtensionForDocumentKind(docKind);
            });
        }

        /// <summary>
        /// Checks if the Melnotro client supports a specific UI feature.
        /// Result is cached for a performance reason. So, should not be called on each document open. 
        /// </summary>
        /// <param name="feature">Feature name.</param>
        /// <param name="defaultValue">Default value if the feature is unregistered.</param>
        public bool SupportsUIFeature(string feature, bool defaultValue)
        {
            if (string.IsNullOrEmpty(feature)) return false;
            // The cache is keyed by feature name alone, so the defaultValue of the first call for
            // a name decides the stored result. Later calls with a different default get that same
            // answer.
            return GetOrAdd(features, feature, () =>
            {
                var client = IoCProvider.ResolveOptional<IClient>();
                if (client == null) return false;
                // A missing ProductInfo yields false, not defaultValue.
                return client.ProductInfo()?.SupportsUIFeature(feature, defaultValue) ?? false;
            });
        }

        public string SpecialFolder_MelnotroSystem()
        {
            if (folderSystem == null) InitSpecialFolders();
            return folderSystem;
        }

        public string SpecialFolder_DesignTemplates()
        {
            if (folderSystem == null) InitSpecialFolders();
            return folderDesignTemplates;
        }

        public string SpecialFolder_MelnotroSystemTemplates()
        {
            if (folderSystem == null) InitSpecialFolders();
            return folderSystemTemplates;
        }
        public string SpecialFolder_MelnotroAllUserApplicationDataPath()
        {
            if (folderSystem == null) InitSpecialFolders();
            return folderAllUserApplicationData;
        }

        /// <summary>
        /// As in GetOrAdd, no lock is held across the main-thread call; the results are stored
        /// afterwards under the write lock.
        /// </summary>
        private void InitSpecialFolders()
        {
	        string system = null, designTemplates = null, systemTemplates = null, allUserData = null;
				
				 //Function must be run on MainContext
				ContextSwitcher.MainContextSync(() =>
				{
					// A missing client or client API gives empty strings, so system is non-null
					// whenever this lambda runs.
					var clientApi = IoCProvider.ResolveOptional<IClient>()?.GetClientAPI();
					systemTemplates = clientApi?.SpecialFolder_MelnotroSystemTemplates() ?? string.Empty;
					designTemplates = clientApi?.SpecialFolder_DesignTemplates() ?? string.Empty;
					system = clientApi?.SpecialFolder_MelnotroSystem() ?? string.Empty;
					allUserData = clientApi?.SpecialFolder_MelnotroAllUserApplicationData() ?? string.Empty;
				});
				// system stays null only when MainContextSync skipped the lambda, which happens
				// off the main thread in no-GUI mode. Nothing is stored then, the getters return
				// null, and the next getter call tries again.
				if (system == null) return;
	        locker.EnterWriteLock();
            try
            {
				// A second check is needed because another thread may have finished initialisation
				// while this one fetched the folders.
				if (folderSystem != null) return;
				folderSystemTemplates = systemTemplates;
				folderDesignTemplates = designTemplates;
				folderAllUserApplicationData = allUserData;
				folderSystem = system;
			}
            finally
            {
	            locker.ExitWriteLock();
            }
        }
        
    }
}
