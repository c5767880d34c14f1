/*
 * Tracks for each project how many schematic reloads are running and when one last started or
 * finished, with every access under a single lock so callers on different threads see a consistent
 * state. Queries also consult the Layer2Id.Empty entry, so a reload registered with the empty id
 * counts for every project. Started and Finished calls must be paired: Finished for a project with
 * no running reload throws KeyNotFoundException.
 */
using Melnotro.Sch.Layer2Base.Design;
using System;
using System.Collections.Generic;

namespace Melnotro.Sch.Core.Debug
{
    public class SchematicsReloadings
    {
        public void SchematicReloadingStarted(Layer2Id projectId)
        {
            lock (projectIdToReloadingsSyncObject)
            {
                if (projectIdToReloadingsCount.TryGetValue(projectId, out var count))
                {
                    projectIdToReloadingsCount[projectId] = count + 1;
                }
                else
                {
                    projectIdToReloadingsCount.Add(projectId, 1);
                }
                // Both start and finish update the time, so a reload that began or ended after a
                // given moment is visible to HasAnySchematicReloadingOccurredSince.
                projectIdToLastReloadingTime[projectId] = DateTime.Now;
            }
        }

        public void SchematicReloadingFinished(Layer2Id projectId)
        {
            lock (projectIdToReloadingsSyncObject)
            {
                var count = projectIdToReloadingsCount[projectId];
                // The entry is removed at zero rather than stored as 0, so presence of a key alone
                // means a reload is in progress.
                if (count != 1)
                {
                    projectIdToReloadingsCount[projectId] = count - 1;
                }
                else
                {
                    projectIdToReloadingsCount.Remove(projectId);
                }
                projectIdToLastReloadingTime[projectId] = DateTime.Now;
            }
        }

        public bool IsAnySchematicReloadingInProgress(Layer2Id projectId)
        {
            lock (projectIdToReloadingsSyncObject)
            {
                return IsAnySchematicReloadingInProgressInternal(projectId) || IsAnySchematicReloadingInProgressInternal(Layer2Id.Empty);
            }
        }

        private bool IsAnySchematicReloadingInProgressInternal(Layer2Id projectId)
        {
            return projectIdToReloadingsCount.ContainsKey(projectId);
        }

        public bool HasAnySchematicReloadingOccurredSince(Layer2Id projectId, DateTime timeToCompareWith)
        {
            lock (projectIdToReloadingsSyncObject)
            {
                return HasAnySchematicReloadingOccurredSinceInternal(projectId, timeToCompareWith) || HasAnySchematicReloadingOccurredSinceInternal(Layer2Id.Empty, timeToCompareWith);
            }
        }

        private bool HasAnySchematicReloadingOccurredSinceInternal(Layer2Id projectId, DateTime timeToCompareWith)
        {
            // Only a strictly later time counts; a project never reloaded has no entry and gives
            // false.
            return projectIdToLastReloadingTime.TryGetValue(projectId, out var lastReloadingTime) && lastReloadingTime > timeToCompareWith;
        }

        private readonly Dictionary<Layer2Id, int> projectIdToReloadingsCount = new();
        private readonly Dictionary<Layer2Id, DateTime> projectIdToLastReloadingTime = new();
        private readonly object projectIdToReloadingsSyncObject = new();
    }
}
