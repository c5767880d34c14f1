using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using RT_PCB;
using Melnotro.HealthChecker.HealthChecks.Common;

namespace Melnotro.HealthChecker
{
    /// <summary>
    /// Class HealthCheckManagerMainObserver. Main observer of healthchecks. Manages a list of the current health checks and their progress
    /// </summary>
    public class HealthCheckManagerMainObserver : IPCB_HealthCheckManagerObserver
    {
        /// <summary>
        /// A value type: reading it from the dictionary gives a copy, so every update below reads,
        /// changes and writes the entry back.
        /// </summary>
        public struct HealthCheckResults
        {
            public IList<IPCB_HealthCheckRecord> Data;
            public bool IsDone;
            public int CurrentCount;
            public int TotalCount;
        }

        /// <summary>
        /// Holds one entry per started check; an entry exists only between OnStart and OnCancelled.
        /// </summary>
        private IDictionary<THealthCheckId, HealthCheckResults> results;

        /// <summary>
        /// initializes a new instance of the <see cref="HealthCheckManagerMainObserver"/> class.
        /// </summary>
        public HealthCheckManagerMainObserver()
        {
            results = new Dictionary<THealthCheckId, HealthCheckResults>();
        }

        /// <summary>
        /// Gets the health check results.
        /// </summary>
        /// <param name="argHealthCheckId">The healthcheck id.</param>
        /// <returns>
        /// The current healthcheck results
        /// </returns>
        public HealthCheckResults? GetResults(THealthCheckId argHealthCheckId)
        {
            // Null here means the check was never started or was cancelled.
            if (!results.ContainsKey(argHealthCheckId))
            {
                return null;
            }

            return results[argHealthCheckId];
        }

        /// <summary>
        /// Called when the health checker adds a record.
        /// Records list in <see cref="HealthCheckResults" />
        /// </summary>
        /// <param name="argHealthCheckRecord">The add record event args.</param>
        public void OnAddRecord(IPCB_HealthCheckRecord argHealthCheckRecord)
        {
            var key = argHealthCheckRecord.GetCheckId();
            // Data starts null because OnStart stores a default struct; the list is created lazily
            // on the first record. Throws KeyNotFoundException if the check was not started.
            if (results[key].Data == null)
            {
                // Modifying results[key].Data directly would change a copy only, so the updated
                // copy is stored back.
                HealthCheckResults healthCheckResults = results[key];
                healthCheckResults.Data = new List<IPCB_HealthCheckRecord>();
                results.Remove(key);
                results.Add(key, healthCheckResults);
            }

            // Safe to add through the indexer copy because the list is a reference shared by the
            // copy and the stored entry.
            results[key].Data.Add(argHealthCheckRecord);
        }

        /// <summary>
        /// Called when  a health check is cancelled.
        /// Removes the <see cref="HealthCheckResults"/> from the current list of the health checks
        /// </summary>
        /// <param name="argHealthCheckId">The health check id that was cancelled</param>
        public void OnCancelled(THealthCheckId argHealthCheckId)
        {
            // Removing drops all findings and progress, so GetResults returns null afterwards.
            results.Remove(argHealthCheckId);
        }

        /// <summary>
        /// Called when a health check is complete.
        /// Sets <see cref="HealthCheckResults" /> for this health check to Done
        /// </summary>
        /// <param name="argHealthCheckId">The health check id that was complete.</param>
        public void OnDone(THealthCheckId argHealthCheckId)
        {
            // Throws KeyNotFoundException if the check was not started or was already cancelled.
            var value = results[argHealthCheckId];
            value.IsDone = true;
            results.Remove(argHealthCheckId);
            results.Add(argHealthCheckId, value);
        }

        /// <summary>
        /// Called when a health check's progress is updated
        /// Updates and keeps track of the total and current counts for a given Health Check.
        /// </summary>
        /// <param name="argHealthCheckId">The health check that is currently underway</param>
        /// <param name="argCurrentCount">The current progress count</param>
        /// <param name="argTotalCount">The total number of objects that need to be checked</param>
        public void OnReportProgress(THealthCheckId argHealthCheckId, int argCurrentCount, int argTotalCount)
        {
            // Throws KeyNotFoundException if progress arrives for a check that is not tracked.
            var value = results[argHealthCheckId];
            value.CurrentCount = argCurrentCount;
            value.TotalCount = argTotalCount;
            results.Remove(argHealthCheckId);
            results.Add(argHealthCheckId, value);
        }

        /// <summary>
        /// Called when a health check is started.
        /// Adds a new instance of the <see cref="HealthCheckResults"/> to <see cref="results"/> for the given health check.
        /// </summary>
        /// <param name="argHealthCheckId">The health check that has been started</param>
        public void OnStart(THealthCheckId argHealthCheckId)
        {
            // Remove before Add so a restart replaces the old entry; Add alone would throw on a
            // duplicate key.
            results.Remove(argHealthCheckId);
            results.Add(argHealthCheckId, new HealthCheckResults());
        }
    }
}
