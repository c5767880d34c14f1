/*
 * Collects recent project paths from the workspace's recent-files manager.
 */
using System.Collections.Generic;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Dto;
using EDP;

namespace Melnotro.ProjectDialogs.X2
{
    public class RecentProjectsProvider : IRecentProjectsProvider
    {
        public List<string> GetProjectPathes()
        {
            var pathes = new List<string>();
            var recentManager = GlobalVars.EDPWorkspace.DM_GetRecentFilesManager();
            int i = 0;
            string path;
            // Indices 0, 1, 2 and so on are read until the first null or empty path. Entries after
            // such a gap are never read.
            while (!string.IsNullOrEmpty(path = recentManager.GetRecentProjectPath(i++)))
            {
                pathes.Add(path);
            }

            return pathes;
        }
    }
}
