namespace RT_Workspace
{
    /// <summary>
    /// The codes of the workspace manager's notifications (WS_Interfaces.IWorkspaceNotification:
    /// a code and the object it concerns), which 167's workspace sends and its panels read; as
    /// integer constants, since the workspace sends them as integers (its files also pass 1 for the
    /// workspace and 2 for a project updated).
    /// </summary>
    public static class TWorkspaceNotification
    {
        public const int WorkspaceUpdated = 1;
        public const int ProjectUpdated = 2;
        public const int ProjectStructure = 3;
        public const int DocumentAdded = 4;
        public const int DocumentUpdated = 5;
        public const int DocumentChanged = 6;
        public const int PanelUpdate = 7;
        public const int WorkspaceFileName = 8;
        public const int ProjectOptionsChanged = 9;
        public const int ProjectStateChanged = 10;
        public const int LoadingProjectDocument = 11;
        public const int Floating = 12;
    }
}
