/*
 * Holds the string keys the panel shares with its host: the panel name, the analytics scope and
 * feature names, the Compare command with its parameter names and mode values, host command
 * identifiers, and action parameter names and values.
 */
namespace CollaborativeEditing.Helpers
{
    public static class Consts
    {
        /// <summary>
        /// Every member is const, so its value is copied into each assembly that uses it; changing
        /// a value requires rebuilding those callers.
        /// </summary>
        public const string ServerModulePanelName = "CollaborativeEditing";

        public static class Analytics
        {
            public const string Scope = "PCB.CollaborativeEditing";
            public const string CompareFeature = "Compare";
            public const string MergeFeature = "Merge";
            public const string UndoMergeFeature = "UndoMerge";
            public const string ChangesFeature = "Changes";
            public const string ChangesListFeature = "ChangesList";
            public const string ConflictsFeature = "Conflicts";
            public const string ConflictsListFeature = "ConflictsList";
            /// <summary>
            /// These are composed at compile time from the feature names above: AllChangesFeature
            /// becomes "Changes.All", AllConflictsFeature becomes "Conflicts.All", and
            /// CompareEntryPointFeature becomes "CompareEntryPoint", with no dot.
            /// </summary>
            public const string AllChangesFeature = Consts.Analytics.ChangesFeature + ".All";
            public const string AllConflictsFeature = Consts.Analytics.ConflictsFeature + ".All";
            public const string CompareEntryPointFeature = Consts.Analytics.CompareFeature + "EntryPoint";
        }

        public static class Commands
        {
            public const string CompareCommand = "Compare";
            /// <summary>
            /// These are the parameter names of the Compare command. The three mode values below
            /// have the same text as the Latest, Local and Base members of CompareMode.
            /// </summary>
            public const string CompareDocumentParameter = "DocumentPath";
            public const string CompareModeParameter = "Mode";
            public const string RevisionParameter = "Revision";
            public const string CompareLaunchedFromParameter = "LaunchedFrom";

            public const string CompareWithLatestModeParameter = "Latest";
            public const string CompareWithLocalModeParameter = "Local";
            public const string CompareWithBaseModeParameter = "Base";
        }

        public static class GlobalCommand
        {
            /// <summary>
            /// Each identifier joins a module prefix and a command name with a colon, as in
            /// PCB:Undo.
            /// </summary>
            public const string SignInCommand = "EDMSInterface:Signin";
            public const string LoginWithUICommand = "EDMSInterface:LoginWithUI";
            public const string LoginOnPremServerCommand = "EDMSInterface:LoginOnPremServer";
            public const string MakeAvailableOnlineCommand = "WorkspaceManager:MakeAvailableOnline"; 
            public const string ConvertToManagedObjectCommand = "WorkspaceManager:ConvertToManagedObject";
            public const string SaveToServerCommand = "WorkspaceManager:SaveManagedObject";
            public const string VcsCommand = "VersionControl:VersionControl";
            public const string UndoCommand = "PCB:Undo";
            public const string UndoAllCommand = "PCB:UndoAll";
            public const string ClearUndoCommand = "PCB:ClearUndo";
        }

        public static class DocKind
        {
            public const string Harness = "Harness";
        }

        public static class Portal
        {
            public const string A365SignUp = "A365SignUp";
        }
        public static class ParamName
        {
            /// <summary>
            /// ParamName holds parameter keys and ParamValue holds their values. Both are plain
            /// strings, so the compiler cannot catch a mistyped key or value at a call site.
            /// </summary>
            public const string ObjectKind = "ObjectKind";
            public const string DocumentPath = "DocumentPath";
            public const string Action = "Action";
        }

        public static class ParamValue
        {
            public const string Project = "Project";
            public const string Document = "Document";
            public const string UpdateProject = "UpdateProject";
            public const string Revert = "Revert";
            public const string ResolveUsingMine = "ResolveUsingMine";
            public const string ResolveUsingTheir = "ResolveUsingTheir";
        }
    }
}
