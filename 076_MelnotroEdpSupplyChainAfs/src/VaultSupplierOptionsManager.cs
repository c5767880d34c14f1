/*
 * Looks up a named supplier's option string in the active enterprise vault's part catalog and
 * caches the catalog data for the process. TryGetOptions reads the cache under a read lock and,
 * only when it is empty, loads suppliers and their options from the server under a write lock. The
 * cached SupplierOptionsSet stays until ResetCache clears it. A failed or empty load stores
 * nothing, so the next call tries the server again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Melnotro.Services.PartCatalog.Contracts.Dto.PartSources;

namespace Melnotro.Edp.SupplyChain.Afs
{
    /// <summary>
    /// A static class for reading supplier options from vaults.
    /// </summary>
    public static class VaultSupplierOptionsManager
    {
        /// <summary>
        /// The lock guards cachedOptionsSet, which is shared by every caller in the process; it is
        /// null until a load succeeds and again after ResetCache.
        /// </summary>
        private static readonly ReaderWriterLockSlim Locker = new();
        private static SupplierOptionsSet cachedOptionsSet;

        /// <summary>
        /// Gets the supplier options provided for the target supplier name.
        /// </summary>
        /// <param name="supplierName">The name of a supplier of interest.</param>
        /// <param name="options">The options provided for the suppplier.</param>
        /// <returns>True if options are successfully provided; false otherwise.</returns>
        public static bool TryGetOptions(string supplierName, out string options)
        {
            options = null;

            // A cache hit skips the server entirely. While the cache is null, every caller goes to
            // the server, so concurrent first calls may each load and overwrite the cache in turn.
            var optionsSet = TryGetOptionsFromCache() ?? TryLoadOptionsFromServer();

            if (optionsSet == null)
            {
                return false;
            }

            // Suppliers are matched by name ignoring case, and the first match wins when names
            // repeat. The options are then keyed by that supplier's Guid, not by its name.
            var partSource = optionsSet.SuppliersInfo
                .FirstOrDefault(item => supplierName.Equals(item.Name, StringComparison.OrdinalIgnoreCase));

            if (partSource == null)
            {
                return false;
            }

            // A supplier whose options entry is present but empty counts as a failure, although
            // options still receives that empty value.
            return optionsSet.SuppliersOptions.TryGetValue(partSource.Guid, out options) &&
                   !string.IsNullOrEmpty(options);
        }

        /// <summary>
        /// Resets the cached options.
        /// </summary>
        public static void ResetCache()
        {
            Locker.EnterWriteLock();

            try
            {
                cachedOptionsSet = null;
            }
            finally
            {
                Locker.ExitWriteLock();
            }
        }

        private static SupplierOptionsSet TryGetOptionsFromCache()
        {
            Locker.EnterReadLock();

            try
            {
                return cachedOptionsSet;
            }
            finally
            {
                Locker.ExitReadLock();
            }
        }

        private static SupplierOptionsSet TryLoadOptionsFromServer()
        {
            var enterpriseVault = Config.Vaults.GetActiveEnterpriseVault();

            // Without a part catalog client or a session id there is nothing to query, so the
            // method returns before taking the write lock.
            if (enterpriseVault?.PartCatalogClient == null || string.IsNullOrEmpty(enterpriseVault.SessionId))
            {
                return null;
            }

            Locker.EnterWriteLock();

            try
            {
                var suppliersInfo = enterpriseVault.PartCatalogClient.GetActiveSuppliers().ToList();

                // An empty supplier list is not cached, so a later call asks the server again.
                if (suppliersInfo.Count == 0)
                {
                    return null;
                }

                // Only the first options entry for each part source Guid is kept. The
                // case-insensitive comparer lets a lookup such as "ab12" find a key stored as
                // "AB12".
                var suppliersOptionsByGuid = enterpriseVault.PartCatalogClient
                    .GetPartSourceOptions()
                    .GroupBy(item => item.PartSourceGuid)
                    .Select(item => item.First())
                    .ToDictionary(
                        item => item.PartSourceGuid,
                        item => item.Data,
                        StringComparer.OrdinalIgnoreCase);

                cachedOptionsSet = new SupplierOptionsSet(suppliersInfo, suppliersOptionsByGuid);

                return cachedOptionsSet;
            }
            catch (Exception)
            {
                // Any error from the catalog client yields null, which TryGetOptions reports as
                // false; the existing cache is left as it was.
                return null;
            }
            finally
            {
                Locker.ExitWriteLock();
            }
        }

        /// <summary>
        /// Holds one loaded snapshot: the active suppliers and their option strings keyed by part
        /// source Guid.
        /// </summary>
        internal class SupplierOptionsSet
        {
            public SupplierOptionsSet(IList<PartSource> suppliersInfo, IDictionary<string, string> suppliersOptions)
            {
                SuppliersInfo = suppliersInfo;
                SuppliersOptions = suppliersOptions;
            }

            public IList<PartSource> SuppliersInfo { get;  }

            public IDictionary<string, string> SuppliersOptions { get; }
        }
    }
}
