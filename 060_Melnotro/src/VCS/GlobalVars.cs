namespace VCS
{
    /// <summary>
    /// The host's version-control manager: its "VersionControl" server module, looked up on each
    /// read. Null when no client is present or the module does not implement IVcsManager.
    /// </summary>
    public static class GlobalVars
    {
        public static RT_VcsInterfaces.IVcsManager VcsManager =>
            DXP.GlobalVars.Client?.GetServerModuleByName("VersionControl") as RT_VcsInterfaces.IVcsManager;
    }
}
