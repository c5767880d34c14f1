/*
 * Holds the string constants that name version-control commands, actions, compare modes and
 * parameter keys. Each value equals its constant's name except CommandPrefix, AddProjectUrl and
 * RevertToRevisionUrl. ParameterParser compares against literals with these same values when it
 * reads a '|'-separated key=value parameter string.
 */
namespace Melnotro.VersionControl.Commands;

public static class CommandsDefinitions
{
	public static class Actions
	{
		/// <summary>
		/// ParameterParser checks the Action value against this text, ignoring case, only when
		/// Action did not resolve to a real command (cmdNop).
		/// </summary>
		public const string CheckoutSVNDBLIBWorkingFolders = "CheckoutSVNDBLIBWorkingFolders";
	}

	public static class CompareMode
	{
		/// <summary>
		/// Matched against the Mode value. It sets the copper flag only when the command is
		/// cmdCompareCopperRoutings.
		/// </summary>
		public const string PCBCopper = "PCBCopper";
	}

	public static class Parameters
	{
		public const string ObjectKind = "ObjectKind";

		public const string Action = "Action";

		public const string Mode = "Mode";

		public const string DocumentPath = "DocumentPath";

		/// <summary>
		/// Prepended to the Action value before it is parsed into TVcsCommand, so Action=CheckOut
		/// becomes "cmdCheckOut".
		/// </summary>
		public const string CommandPrefix = "cmd";

		public const string TestConnection = "TestConnection";

		public const string ExecuteFetch = "ExecuteFetch";

		public const string SilentMode = "SilentMode";

		public const string ProjectGUID = "ProjectGUID";
	}

	public const string VersionControl = "VersionControl";

	public const string CheckOut = "CheckOut";

	public const string Open = "Open";

	public const string Delete = "Delete";

	public const string Rename = "Rename";

	public const string Copy = "Copy";

	public const string Paste = "Paste";

	public const string DeleteFolder = "DeleteFolder";

	public const string RenameFolder = "RenameFolder";

	public const string CompareHistory = "CompareHistory";

	public const string ShowExplorer = "ShowExplorer";

	public const string ShowHistory = "ShowHistory";

	public const string Refresh = "Refresh";

	public const string NewFolder = "NewFolder";

	public const string LocalRevert = "LocalRevert";

	public const string ShowAutobackups = "ShowAutobackups";

	public const string ToggleExplorerView = "ToggleExplorerView";

	public const string LabelVersion = "LabelVersion";

	public const string DeleteVersion = "DeleteVersion";

	public const string OpenVersion = "OpenVersion";

	public const string CompareRevisions = "CompareRevisions";

	public const string OpenRevision = "OpenRevision";

	public const string DeleteHistory = "DeleteHistory";

	public const string HideNotInProject = "HideNotInProject";

	public const string CompareFiles = "CompareFiles";

	public const string ResolveConflict = "ResolveConflict";

	/// <summary>
	/// Unlike most constants here, the value carries a "_URL" suffix that is not in the constant's
	/// name.
	/// </summary>
	public const string AddProjectUrl = "AddProject_URL";

	public const string RevertToRevisionUrl = "RevertToRevision_URL";
}
