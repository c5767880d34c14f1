/*
 * Holds the shared string names the plugin uses for its commands, command parameters, revision
 * types and document kinds. AvailableCommands joins a plugin name and a command name with a colon
 * to give the full command identifiers.
 */
namespace ProjectHistory;

public static class Constants
{
    public const string PluginNameProjectHistory = "ProjectHistory";
    public const string PluginNameVersionControl = "VersionControl";

    public const string ShowProjectHistoryCommand = "ShowProjectHistory";
    public const string ShowProjectHistoryUrlCommand = "ShowProjectHistory_URL";
    public const string OpenProjectRevisionUrlCommand = "OpenProjectRevision_URL";
    public const string OpenProjectCopyUrlCommand = "OpenProjectCopy_URL";
    public const string AddProjectUrlCommand = "AddProject_URL";
    public const string CloneProjectUrlCommand = "CloneProject_URL";
    public const string MigrateToA365VCSUrlCommand = "MigrateToA365VCS_URL";
    public const string CompareLocalSCHUrlCommand = "CompareLocalSCH_URL";
    public const string CompareLocalPCBUrlCommand = "CompareLocalPCB_URL";
    public const string CompareLocalBOMUrlCommand = "CompareLocalBOM_URL";

    /// <summary>
    /// Five "Plugin:Command" identifiers; the first, for example, is
    /// "ProjectHistory:OpenProjectRevision_URL". The last two use a "WorkspaceManager" prefix
    /// written inline rather than a constant.
    /// </summary>
    internal static string[] AvailableCommands { get; } =
    {
        $"{PluginNameProjectHistory}:{OpenProjectRevisionUrlCommand}",
        $"{PluginNameProjectHistory}:{OpenProjectCopyUrlCommand}",
        $"{PluginNameVersionControl}:{AddProjectUrlCommand}",
        $"WorkspaceManager:{MigrateToA365VCSUrlCommand}",
        $"WorkspaceManager:{CloneProjectUrlCommand}"
    };

    /// <summary>
    /// Parameter names that commands read; they are only names, not values.
    /// </summary>
    public const string VaultGuidParameter = "VaultGUID";
    public const string ProjectGuidParameter = "ProjectGUID";
    public const string BaseRevisionTypeParameter = "BaseRevisionType";
    public const string VcsRevisionParameter = "vcsRevision";
    public const string RevisionGuidParameter = "revisionGuids";
    public const string RevisionIdParameter = "RevisionId";
    public const string RevNameParameter = "revName";
    public const string ForceRefreshParameter = "ForceRefresh";

    /// <summary>
    /// Accepted values for the BaseRevisionTypeParameter.
    /// </summary>
    public const string BaseRevisionTypeValueLastCommit = "LastCommit";
    public const string BaseRevisionTypeValueLastRelease = "LastRelease";
    public const string BaseRevisionTypeValueTargetCommit = "TargetCommit";
    public const string BaseRevisionTypeValueTargetRelease = "TargetRelease";

    public const string SelectRevision = "SelectRevision";

    /// <summary>
    /// Document type names grouped as the default PCB kinds.
    /// </summary>
    internal static class DefaultPCBTypes
    {
        public const string PCB = "PCB";
        public const string MultiBoardAssembly = "MultiBoardAssembly";
    }

    public const string DocKindVirtualBOM = "VirtualBOM";

    /// <summary>
    /// The document kind under which the project history view is registered.
    /// </summary>
    public const string DocumentKind = "ProjectHistory";
    public const string ProjectsServiceUI = "PROJECTSUI";
}
