/*
 * Connects the host's callbacks to services taken from a dependency container. The constructor
 * only stores the container, and each member resolves the service it needs at the moment it is
 * called, so the module caches nothing. InitializeCommands binds command names to an execute
 * delegate and, for most of them, a state delegate. The launcher calls the state delegate whenever
 * it needs the enabled and visible flags. The generic version-control commands parse their text
 * parameters into command data before the command service runs them. The other interface members
 * forward to the background, project, history, file, provider and UI services, filling out
 * parameters or design-vault properties on the way.
 */
using System;
using System.Linq;
using System.Text;
using DXP;
using Melnotro.VersionControl.Commands;
using Melnotro.VersionControl.Contracts.Interfaces;
using Melnotro.VersionControl.Contracts.Interfaces.Background;
using Melnotro.VersionControl.InversionOfControl;
using RT_ClientServerInterface;
using RT_VcsInterfaces;
using RT_VCSFileNames;

namespace Melnotro.VersionControl;

/// <summary>
/// The version-control server module ("VersionControl"): its commands (CommandsDefinitions) run
/// through the command service; it answers the host's version-control manager (statuses,
/// revisions, refresh) through the extension's services, the project dialogs' and the workspace's
/// project commands (providers, repositories, check out and add without dialogs) through the
/// provider manager and the project command handler, and its licence checks through the host.
/// </summary>
public class VersionControlServerModule : ServerModule, IVersionControlServerModule, IVcsManager, IVcsBasedProjectCommands, IServerSecurity
{
	/// <summary>
	/// The only state the module keeps; each service is looked up through it on every use.
	/// </summary>
	private readonly DependencyContainer container;

	public VersionControlServerModule(IClient client, DependencyContainer container)
		: base(client, CommandsDefinitions.VersionControl)
	{
		this.container = container;
	}

	/// <summary>
	/// This is resolved on each access, so a command always reaches whatever IVcsCommandService the
	/// container is registered with at that moment.
	/// </summary>
	private IVcsCommandService CommandService => container.Resolve<IVcsCommandService>();

	/// <summary>
	/// Returns null for every kind and file name, so the module never makes a document of its own.
	/// </summary>
	protected override IServerDocument NewDocumentInstance(string kind, string fileName) => null;

	protected override void InitializeCommands()
	{
		// The cast to the concrete CommandLauncher gives access to its RegisterCommand overloads,
		// and it throws InvalidCastException if the base class holds a launcher of another type.
		var launcher = (CommandLauncher)CommandLauncher;
		// The view-aware handlers are registered directly because RunVersionControl needs the view
		// as well as the parameter text.
		launcher.RegisterCommand(CommandsDefinitions.VersionControl, RunVersionControl, GetVersionControlState);
		// No state delegate is passed for AddProjectUrl or RevertToRevisionUrl. AddProjectUrl
		// parses its text with the add-project parser, while RevertToRevisionUrl hands the raw
		// StringBuilder on.
		launcher.RegisterCommand(CommandsDefinitions.AddProjectUrl, (v, p) => CommandService.ExecuteVcsCommand(container.Resolve<IParameterParser>().GetVcsAddProjectCommandData(p.ToString())));
		launcher.RegisterCommand(CommandsDefinitions.RevertToRevisionUrl, (v, p) => CommandService.ExecuteRevertToRevisionUrlCommand(p));
		// Commands registered through Register never see the view, and commands whose execute
		// lambda ignores its argument also drop the parameter text.
		Register(CommandsDefinitions.CheckOut, _ => CommandService.ExecuteCheckOutCommand(), _ => CommandService.GetCheckOutCommandState());
		Register(CommandsDefinitions.Open, p => CommandService.ExecuteOpenCommand(p), _ => CommandService.GetOpenCommandState());
		Register(CommandsDefinitions.Delete, _ => CommandService.ExecuteDeleteCommand(), _ => CommandService.GetDeleteCommandState());
		Register(CommandsDefinitions.Rename, _ => CommandService.ExecuteRenameCommand(), _ => CommandService.GetRenameCommandState());
		Register(CommandsDefinitions.Copy, _ => CommandService.ExecuteCopyCommand(), _ => CommandService.GetCopyCommandState());
		Register(CommandsDefinitions.Paste, _ => CommandService.ExecutePasteCommand(), _ => CommandService.GetPasteCommandState());
		Register(CommandsDefinitions.DeleteFolder, _ => CommandService.ExecuteDeleteFolderCommand(), _ => CommandService.GetDeleteFolderCommandState());
		Register(CommandsDefinitions.RenameFolder, _ => CommandService.ExecuteRenameFolderCommand(), _ => CommandService.GetRenameFolderCommandState());
		Register(CommandsDefinitions.CompareHistory, p => CommandService.ExecuteCompareHistoryCommand(p), p => CommandService.GetCompareHistoryCommandState(p));
		Register(CommandsDefinitions.ShowExplorer, _ => CommandService.ExecuteShowExplorerCommand(), _ => CommandService.GetShowExplorerCommandState());
		Register(CommandsDefinitions.ShowHistory, _ => CommandService.ExecuteShowHistoryCommand(), _ => CommandService.GetShowHistoryCommandState());
		Register(CommandsDefinitions.Refresh, p => CommandService.ExecuteRefreshCommand(p), p => CommandService.GetRefreshCommandState(p));
		Register(CommandsDefinitions.NewFolder, _ => CommandService.ExecuteNewFolderCommand(), _ => CommandService.GetNewFolderCommandState());
		Register(CommandsDefinitions.LocalRevert, _ => CommandService.ExecuteLocalRevertCommand(), _ => CommandService.GetLocalRevertCommandState());
		Register(CommandsDefinitions.ShowAutobackups, _ => CommandService.ExecuteShowAutobackupsCommand(), _ => CommandService.GetShowAutobackupsCommandState());
		Register(CommandsDefinitions.ToggleExplorerView, _ => CommandService.ExecuteToggleExplorerViewCommand(), _ => CommandService.GetToggleExplorerViewCommandState());
		Register(CommandsDefinitions.LabelVersion, _ => CommandService.ExecuteLabelVersionCommand(), _ => CommandService.GetLabelVersionCommandState());
		Register(CommandsDefinitions.DeleteVersion, _ => CommandService.ExecuteDeleteVersionCommand(), _ => CommandService.GetDeleteVersionCommandState());
		Register(CommandsDefinitions.OpenVersion, _ => CommandService.ExecuteOpenVersionCommand(), _ => CommandService.GetOpenVersionCommandState());
		Register(CommandsDefinitions.CompareRevisions, p => CommandService.ExecuteCompareRevisionsCommand(p), p => CommandService.GetCompareRevisionsCommandState(p));
		Register(CommandsDefinitions.OpenRevision, _ => CommandService.ExecuteOpenRevisionCommand(), _ => CommandService.GetOpenRevisionCommandState());
		Register(CommandsDefinitions.DeleteHistory, _ => CommandService.ExecutePurgeHistoryCommand(), _ => CommandService.GetPurgeHistoryCommandState());
		Register(CommandsDefinitions.HideNotInProject, _ => CommandService.ExecuteHideNotInProjectCommand(), _ => CommandService.GetHideNotInProjectCommandState());
		Register(CommandsDefinitions.CompareFiles, _ => CommandService.ExecuteCompareFilesCommand(), _ => CommandService.GetCompareFilesCommandState());
		// ResolveConflict reuses the generic path with a null view, so the parameter text alone
		// selects the action.
		Register(CommandsDefinitions.ResolveConflict, p => RunVersionControl(null, p), p => GetVersionControlState(p));
	}

	/// <summary>
	/// Adapts a parameter-only execute and state pair to the launcher's delegate shapes. Only the
	/// enabled and visible flags are written; checked, caption and image file keep the values the
	/// launcher passed in.
	/// </summary>
	private void Register(string name, Action<StringBuilder> run, Func<StringBuilder, ICommandState> state)
	{
		((CommandLauncher)CommandLauncher).RegisterCommand(name, (view, parameters) => run(parameters),
			(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imageFile) =>
			{
				// The state is computed afresh each time the launcher asks, so it tracks the
				// current selection rather than the state at registration.
				var commandState = state(parameters);
				enabled = commandState.Enabled;
				visible = commandState.Visible;
			});
	}

	/// <summary>The Action the parameters name, on the project, document or folder they name.</summary>
	private void RunVersionControl(IServerDocumentView view, StringBuilder parameters)
	{
		// If the parser returns null for the text, nothing runs and no error is raised.
		var data = container.Resolve<IParameterParser>().GetVcsCommandData(parameters.ToString());
		if (data != null)
		{
			// The view is attached after parsing because the parser sees only the text.
			data.View = view;
			CommandService.ExecuteVcsCommand(data);
		}
	}

	/// <summary>
	/// Unlike RunVersionControl, this hands the parsed data to the command service even when the
	/// parser returns null.
	/// </summary>
	private ICommandState GetVersionControlState(StringBuilder parameters) =>
		CommandService.GetVersionControlState(container.Resolve<IParameterParser>().GetVcsCommandData(parameters.ToString()));

	/// <summary>
	/// The state overload in the launcher's shape is used by the VersionControl registration; it
	/// copies only enabled and visible from the parsed state.
	/// </summary>
	private void GetVersionControlState(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imageFile)
	{
		var state = GetVersionControlState(parameters);
		enabled = state.Enabled;
		visible = state.Visible;
	}

	/// <summary>
	/// Like CommandService, this is resolved on every access.
	/// </summary>
	private IVcsBackgroundService BackgroundService => container.Resolve<IVcsBackgroundService>();

	public bool IsVCSActive() => container.Resolve<IVcsPreferences>().IsVcsEnabled();

	public string GetState_SVNDbLibRepositoryWorkingFolder() => container.Resolve<IVcsPreferences>().SvnDbLibRepositoryWorkingFolder;

	public IVcsRevisions GetRevisions(IVcsProject argProject, string argFileName) => BackgroundService.GetRevisions(argProject, argFileName);

	public void Refresh(IVcsFileNames argFileNames) => BackgroundService.InvalidateSilently(argFileNames);

	/// <summary>
	/// The status comes from the current project, whichever project the file belongs to.
	/// </summary>
	public TVCSStatusSet GetDocumentStatus(string argFileName) => container.Resolve<IVcsProjectService>().GetFileStatusForFileInCurrentProject(argFileName);

	public bool WarnIfAES_SVN(IVcsProject argProject, bool argAllowDontShowThisAgain) => CommandService.WarnIfAES_SVN(argProject, argAllowDontShowThisAgain);

	/// <summary>
	/// The project is found from the file's own path, and the history comparer then names the file
	/// that holds that revision.
	/// </summary>
	public string GetTemporaryRevisionFilePath(string argFileName, string argRevision) =>
		container.Resolve<IHistoryComparerService>().GetRevisionFileName(container.Resolve<IVcsProjectService>().GetVcsProjectFromPath(argFileName), argRevision, argFileName);

	/// <summary>
	/// The 'as' cast gives null, rather than throwing, when the resolved factory does not implement
	/// IFileNamesFactory.
	/// </summary>
	public IFileNamesFactory GetVcsFileNamesFactory() => container.Resolve<IVcsFileNamesFactory>() as IFileNamesFactory;

	public TVCSStatusSet BackgroundGetStatus(IVcsProject argProject, string argFileName) => BackgroundService.BackgroundGetStatus(argProject, argFileName);

	public string GetLocationInRepository(IVcsProject argProject, string argFullPath) => argProject.GetLocationInRepository(argFullPath);

	public string GetSVNDblibWorkingDirectoryNameFromRepositoryPath(string argRepositoryPath, string argRepositoryURL) =>
		container.Resolve<ISvnDbLibService>().SVNDblibDoc_GetWorkingDirectoryNameFromRepositoryPath(argRepositoryPath, argRepositoryURL);

	/// <summary>The project's documents that are no longer on disk, as the file service finds them.</summary>
	public IVcsFileNames GetDeletedFileList(IVcsProject argProject)
	{
		// A collection from the container is filled one full name per file, so it stays empty when
		// the file service reports no deleted files.
		var names = container.Resolve<IVcsFileNames>();
		foreach (var file in container.Resolve<IVcsFileService>().GetDeletedFiles(argProject))
			names.Add(file.FullName);
		return names;
	}

	/// <summary>
	/// The newest revision of the file in its project's repository; the short form is its first seven
	/// characters (a commit hash abbreviated as the repository tools do; revision numbers are shorter).
	/// </summary>
	public bool TryToGetVcsRevisionStringForDocument(string argFileName, bool argShortFormat, out string argRevision)
	{
		// The out value is cleared first, so every false return leaves it null.
		argRevision = null;
		var project = container.Resolve<IVcsProjectService>().GetVcsProjectFromPath(argFileName);
		// A file that belongs to no version-control project yields no revisions and ends in a
		// false result.
		var revisions = project == null ? null : GetRevisions(project, argFileName);
		// Revisions are read by index from 0 to GetCount()-1 and sorted newest first by date. A
		// count of 0 gives null. Revisions with equal dates keep their index order because the
		// sort is stable, so the lower index wins.
		var newest = revisions == null ? null : Enumerable.Range(0, revisions.GetCount()).Select(revisions.GetItems).OrderByDescending(r => r.GetDateTime()).FirstOrDefault();
		if (newest == null)
		{
			return false;
		}
		argRevision = newest.GetRevision();
		// For example, "a1b2c3d4e5" becomes "a1b2c3d", while "1234" is returned as it is; without
		// the short format the full string is always returned.
		if (argShortFormat && argRevision.Length > 7)
		{
			argRevision = argRevision.Substring(0, 7);
		}
		return true;
	}

	private IVcsProviderManager ProviderManager => container.Resolve<IVcsProviderManager>();

	/// <summary>
	/// The index range for GetVcsProvider runs from 0 to this count minus 1.
	/// </summary>
	public int GetVcsProvidersCount() => ProviderManager.Count;

	/// <summary>A provider is active when its library is loaded and the preferences enable it.</summary>
	public IVcsProvider GetVcsProvider(int argIndex, out bool argIsActive)
	{
		// ElementAt follows the order of the Providers sequence and throws
		// ArgumentOutOfRangeException for an index outside 0 to count-1.
		var provider = ProviderManager.Providers.ElementAt(argIndex);
		// Both conditions must hold. A loaded provider that is disabled in the preferences reports
		// false, and an unloaded provider reports false whatever the preferences say.
		argIsActive = provider.Loaded && container.Resolve<IVcsPreferences>().GetProviderEnabled(provider.Metadata.ProviderType);
		return provider.VcsProvider;
	}

	/// <summary>
	/// Returns the design vault that the provider manager's match selects. The comparison ignores
	/// case, so the same GUID written in upper or lower case still matches.
	/// </summary>
	public IVcsDesignVault GetDesignVaultByGUID(string argGUID) =>
		ProviderManager.GetDesignVault(v => string.Equals(v.GetManagedRepositoryGUID(), argGUID, StringComparison.OrdinalIgnoreCase));

	/// <summary>
	/// Repository addresses are matched ignoring case in the same way as the GUID lookup.
	/// </summary>
	public IVcsDesignVault GetDesignVaultByPath(string argPath) =>
		ProviderManager.GetDesignVault(v => string.Equals(v.GetRepositoryAddress(), argPath, StringComparison.OrdinalIgnoreCase));

	/// <summary>
	/// Registers a repository with the provider of its type, which keeps it in its options; false
	/// when no such provider is loaded.
	/// </summary>
	public bool AddVCSRepository(string argName, string argPath, string argGUID, string argWorkingCopyDir, TProviderType argProviderType, TCreateKind argCreateKind, TRepositoryType argRepositoryType)
	{
		// A missing provider makes the ?. chain null, so the pattern fails and false is returned.
		// False also comes back when the new vault is not an AbstractVcsDesignVault, and nothing
		// is saved in either case.
		var provider = ProviderManager.GetProviderByType(argProviderType);
		if (provider?.AddRegisteredDesignVault() is not Melnotro.Vcs.Common.Classes.AbstractVcsDesignVault vault)
		{
			return false;
		}
		// All properties are set before SaveOptions, so the saved options already hold the
		// complete repository entry.
		vault.Name = argName;
		vault.SetRepositoryAddress(argPath);
		vault.ManagedRepositoryGUID = argGUID;
		vault.DefaultWorkingCopy = argWorkingCopyDir;
		vault.CreateKind = argCreateKind;
		vault.RepositoryType = argRepositoryType;
		provider.SaveOptions();
		return true;
	}

	/// <summary>
	/// This and SelectNewRepositoryPath differ only in asking the import dialog to create a new
	/// folder.
	/// </summary>
	public bool SelectRepositoryPath(IVcsDesignVault argDesignVault, ref string argPath) => SelectPath(argDesignVault, ref argPath, false);

	public bool SelectNewRepositoryPath(IVcsDesignVault argDesignVault, ref string argPath) => SelectPath(argDesignVault, ref argPath, true);

	/// <summary>The path within the repository the user picks (or makes) in the import dialog.</summary>
	private bool SelectPath(IVcsDesignVault designVault, ref string path, bool createNewFolder)
	{
		// A null result means no choice was made, so the path stays untouched and false is
		// returned.
		var importData = container.Resolve<IUIService>().GetImportData(designVault, path, createNewFolder);
		if (importData == null)
		{
			return false;
		}
		path = importData.Path;
		return true;
	}

	/// <summary>Checks out without dialogs, as the given user when one is named.</summary>
	public bool TryCheckoutProjectNoUI(IVcsDesignVault argDesignVault, string argUserName, string argPassword, string argLocalPath, string argVcsPath, string argRelativePath, int argRevision)
	{
		// Credentials are written to the vault only when a user name is given and the vault is an
		// AbstractVcsDesignVault. Otherwise the checkout uses whatever credentials the vault
		// already holds.
		if (!string.IsNullOrEmpty(argUserName) && argDesignVault is Melnotro.Vcs.Common.Classes.AbstractVcsDesignVault vault)
		{
			vault.SetUserName(argUserName);
			vault.SetPassword(argPassword);
		}
		// The check-out result comes straight from the project command handler.
		return CommandService.ProjectCommandHandler.CheckoutProject_NoUI(argDesignVault, argLocalPath, argVcsPath, argRelativePath, argRevision);
	}

	/// <summary>
	/// Adds the project through the project command handler without showing any dialog.
	/// </summary>
	public void AddProjectFolderToVCSNoUI(IVcsProject argVcsProject, IVcsDesignVault argDesignVault, string argProjectFileName, string argProjectVcsPath, string argComment) =>
		CommandService.ProjectCommandHandler.AddProjectToVCS_NoUI(argVcsProject, argDesignVault, argProjectFileName, argProjectVcsPath, argComment);

	/// <summary>
	/// A null provider hands the choice of provider to CreateVcsProjectFromProvider.
	/// </summary>
	public IVcsProject CreateVcsProject(IDXPProject argProject, string argProjectFullPath) =>
		CreateVcsProjectFromProvider(null, argProject, argProjectFullPath);

	/// <summary>Without a provider, the one whose design vault holds the project's folder makes it.</summary>
	public IVcsProject CreateVcsProjectFromProvider(IVcsProvider argProvider, IDXPProject argProject, string argProjectFullPath) =>
		CommandService.CreateProject(argProvider ?? ProviderManager.DesignVaultForFolder(System.IO.Path.GetDirectoryName(argProjectFullPath))?.GetProvider(), argProject);

	/// <summary>The host's licence decides; without the host's answer nothing is licensed.</summary>
	public bool IsTechnologySetSupported(string argTechnologySet) =>
		(Client?.GetClientAPI() as IClientAPI_AgileInterface)?.IsTechnologySetSupported(argTechnologySet) ?? false;
}
