/*
 * Keeps, for each license id, the array of operation codes that license may perform, so permission
 * checks need no server call. Update and Clear take the write lock, and IsOperationAllowed takes
 * the shared read lock, so many checks can run at once but never while the map is being rewritten.
 * Update is given the ids to refresh plus the fetched results. Ids with no matching result are
 * stored with an empty array. An empty array and an unknown id both make every check return false.
 */
using System;
using System.Collections.Generic;
using Melnotro.License.FrameViews.LicenseRequest;
using RT_LicenseManagement;
using System.Threading;

namespace Melnotro.License.FrameViews.Repositories
{
    // Collecting all allowed operations for each license
    internal class LicenseAllowedOperationsCache
    {
        /// <summary>
        /// Keyed with the dictionary's default comparer, so ids match exactly as passed to Update,
        /// while the match against fetched results ignores case.
        /// </summary>
        private readonly Dictionary<string, int[]> licenseAllowedOperations = new Dictionary<string, int[]>();

        private readonly ReaderWriterLockSlim lockCache = new ReaderWriterLockSlim();

        public void Clear()
        {
            lockCache.EnterWriteLock();
            try
            {
                licenseAllowedOperations.Clear();
            }
            finally
            {
                lockCache.ExitWriteLock();
            }
        }

        /// <summary>
        /// Only ids in licenseIdList are touched; entries for other ids stay as they were. When
        /// several results match an id, Find takes the first one.
        /// </summary>
        public void Update(IReadOnlyList<string> licenseIdList, List<LicenseAllowedOperations> allowedOperations)
        {
            lockCache.EnterWriteLock();
            try
            {
                foreach (string licenseId in licenseIdList)
                {
                    // Starts empty so an id with no result, or an empty result list, is cached as
                    // allowing nothing rather than being left out.
                    int[] allowOperations = Array.Empty<int>();
                    if (allowedOperations.Count > 0)
                    {
                        var allowedOperation = allowedOperations.Find(l => string.Equals(l.LicenseId, licenseId, StringComparison.OrdinalIgnoreCase));

                        if (allowedOperation != null)
                        {
                            allowOperations = allowedOperation.EligibilityOperations;
                        }
                    }

                    // Replacing an existing entry means the most recent Update for an id wins.
                    if (licenseAllowedOperations.ContainsKey(licenseId))
                    {
                        licenseAllowedOperations[licenseId] = allowOperations;
                    }
                    else
                    {
                        licenseAllowedOperations.Add(licenseId, allowOperations);
                    }
                }
            }
            finally
            {
                lockCache.ExitWriteLock();
            }
        }

        public bool IsOperationAllowed(string licenseId, TLicenseOperation operation)
        {
            // Returns before taking the lock, since a null key would make TryGetValue throw.
            if (string.IsNullOrEmpty(licenseId))
            {
                return false;
            }

            lockCache.EnterReadLock();
            try
            {
                // Compares the enum's integer value against the cached codes; for example, with
                // cached codes {3, 7}, an operation whose value is 7 gives true and one whose
                // value is 5 gives false.
                return licenseAllowedOperations.TryGetValue(licenseId, out var allowedOperations) 
                       && Array.Exists(allowedOperations, op => op == (int)operation);
            }
            finally
            {
                lockCache.ExitReadLock();
            }
        }
    }
}
