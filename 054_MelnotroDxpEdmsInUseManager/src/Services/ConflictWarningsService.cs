using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using Melnotro.Dxp.Edms.InUseManager.Interfaces;
using Melnotro.Sdk.DxpAppServer;

namespace Melnotro.Dxp.Edms.InUseManager.Services
{
    /// <summary>
    /// Keeps each open project's conflict prevention warnings option as the projects service last
    /// gave it. A project not asked yet counts as enabled, the project option's default.
    /// </summary>
    public class ConflictWarningsService : IConflictWarningsService
    {
        private readonly ProjectsClient projectsClient;
        private readonly ConcurrentDictionary<string, bool> options = new ConcurrentDictionary<string, bool>();
        private readonly Logger log = new Logger();

        public ConflictWarningsService(ProjectsClient projectsClient)
        {
            this.projectsClient = projectsClient;
        }

        public bool IsProjectConflictPreventionWarningsEnabledCache(string projectGuid)
        {
            return !options.TryGetValue(projectGuid, out var enabled) || enabled;
        }

        public void RemoveProjectConflictPreventionWarningsOptionCache(string projectGuid)
        {
            options.TryRemove(projectGuid, out _);
        }

        public void RefreshProjectConflictPreventionWarningsOption(string projectGuid)
        {
            Task.Run(() =>
            {
                try
                {
                    options[projectGuid] = projectsClient.IsProjectConflictPreventionWarningsEnabled(projectGuid);
                }
                catch (Exception e)
                {
                    log.Error($"Failed to read the conflict prevention warnings option of project {projectGuid}: {e.Message}");
                }
            });
        }

        /// <summary>A project used for the first time has its option read.</summary>
        public void ProjectUsageNotify(string projectGuid)
        {
            if (!options.ContainsKey(projectGuid))
            {
                RefreshProjectConflictPreventionWarningsOption(projectGuid);
            }
        }

        public void Dispose()
        {
            options.Clear();
        }
    }
}
