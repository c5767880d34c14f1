/*
 * Hands out one shared IWorkspacePreferences: the static property creates a WorkspacePreferences
 * on first use, and every factory instance then returns that same object.
 */
using DXP;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Preferences
{
    public class WorkspacePreferencesFactory : IWorkspacePreferencesFactory
    {
        private static IWorkspacePreferences workspacePreferences;

        public WorkspacePreferencesFactory()
        {
        }

        public static IWorkspacePreferences WorkspacePreferences => workspacePreferences ?? (workspacePreferences = new WorkspacePreferences());

        public IWorkspacePreferences GetWorkspacePreferences()
        {
            return WorkspacePreferences;
        }
    }
}
