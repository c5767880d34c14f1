namespace Melnotro.WorkspaceManager
{
    /// <summary>
    /// The workspace's preferences, for the options pages' data managers that read them outside
    /// their own instance.
    /// </summary>
    internal static class WsmPrefsProvider
    {
        public static RT_Workspace.IWorkspacePreferences WsmPrefs => EDP.GlobalVars.EDPWorkspace.DM_Preferences();
    }
}
