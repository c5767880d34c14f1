/*
 * Routes the plug-in's commands to three kinds of target: project, document, directory and
 * database-library handlers resolved lazily from the container; the storage manager proxy that the
 * host sets later; and a few services resolved per call. Each GetXCommandState reports enabled and
 * visible, mostly by asking the proxy. Each ExecuteX forwards to the proxy and does nothing while
 * it is null. ExecuteVcsCommand is the dispatch point for version-control commands named by
 * command data.
 */
using System;
using System.Text;
using Melnotro.VersionControl.Contracts.Interfaces;
using Melnotro.VersionControl.InversionOfControl;
using RT_ClientServerInterface;
using RT_VcsInterfaces;

namespace Melnotro.VersionControl.Commands;

/// <summary>
/// Runs the plug-in's commands: a version-control command on what its parameters name goes to
/// the document, folder or project command handler; the storage manager's commands go to the
/// storage manager (once its panel has handed it in) and are disabled without it.
/// </summary>
public class VcsCommandService : IVcsCommandService
{
	/// <summary>
	/// Resolves the command handlers once, and the UI, parser, preference and comparer services on
	/// every call.
	/// </summary>
	private readonly DependencyContainer container;
	private IVcsProjectCommandHandler projectCommandHandler;
	private IVcsDocumentCommandHandler documentCommandHandler;
	private IVcsDirectoryCommandHandler directoryCommandHandler;
	private IVcsSvnDbLibCommandHandler svnDbLibCommandHandler;
	/// <summary>
	/// Starts on and lives only as long as this instance; once turned off, WarnIfAES_SVN stays
	/// silent for the rest of the instance's life.
	/// </summary>
	private bool aesSvnWarningEnabled = true;

	public VcsCommandService(DependencyContainer container)
	{
		this.container = container;
	}

	// The handlers are made when first used: they rest on services the host hands in later.
	public IVcsProjectCommandHandler ProjectCommandHandler => projectCommandHandler ??= container.Resolve<IVcsProjectCommandHandler>();
	public IVcsDocumentCommandHandler DocumentCommandHandler => documentCommandHandler ??= container.Resolve<IVcsDocumentCommandHandler>();
	public IVcsDirectoryCommandHandler DirectoryCommandHandler => directoryCommandHandler ??= container.Resolve<IVcsDirectoryCommandHandler>();
	public IVcsSvnDbLibCommandHandler SvnDbLibCommandHandler => svnDbLibCommandHandler ??= container.Resolve<IVcsSvnDbLibCommandHandler>();
	/// <summary>
	/// Null until the storage manager hands it in. While it is null, proxy-based states are
	/// disabled and proxy-based commands do nothing.
	/// </summary>
	public IStorageManagerCommandProxy StorageManagerCommandProxy { get; set; }

	public IVcsProject CreateProject(IVcsProvider provider, IDXPProject project) => ProjectCommandHandler.CreateProject(provider, project);

	public void OpenProject(IVcsProject project, string projectFullPath, bool isInitialOpen) => ProjectCommandHandler.OpenProject(project, projectFullPath, isInitialOpen);

	public void ReinitializeProjectCommands() => ProjectCommandHandler.Reinitialize();

	/// <summary>
	/// Shows that SVN on the server is retired when the project is an SVN project in a vault the
	/// server manages (true: the user was warned); "don't show this again" switches the warning off.
	/// </summary>
	public bool WarnIfAES_SVN(IVcsProject vcsProject, bool allowDontShowThisAgain)
	{
		// Returns false with no dialog when the warning is off, there is no project, the provider
		// is neither SVN type, or the design vault has no managed repository GUID.
		if (!aesSvnWarningEnabled || vcsProject == null
			|| vcsProject.ProviderType() is not (TProviderType.ptSVN or TProviderType.ptSVNU)
			|| string.IsNullOrEmpty(vcsProject.DesignVault()?.GetManagedRepositoryGUID()))
			return false;
		container.Resolve<IUIService>().ShowSVNRetiredDialog(allowDontShowThisAgain, out var dontShowThisAgain);
		// A ticked "don't show this again" turns off all later warnings from this instance.
		if (dontShowThisAgain)
			EnableAES_SVNWarning(false);
		return true;
	}

	public void EnableAES_SVNWarning(bool enable) => aesSvnWarningEnabled = enable;

	/// <summary>A version-control command can run on what it names while version control is on.</summary>
	public ICommandState GetVersionControlState(IVcsCommandData commandData) =>
		new CommandState(commandData != null && (commandData.VcsProject != null || commandData.Command == TVcsCommand.cmdAdd2Project || commandData.IsCheckoutSVNDBLIBWorkingFolders));

	/// <summary>
	/// Check-out and the two show commands stay enabled even with no proxy.
	/// </summary>
	public ICommandState GetCheckOutCommandState() => new CommandState(true);
	/// <summary>
	/// A null selection makes the comparison null &gt; 0, which is false, so the command is
	/// disabled.
	/// </summary>
	public ICommandState GetOpenCommandState() => State(p => p.GetSelectedObjects()?.GetCount() > 0);
	public ICommandState GetDeleteCommandState() => State(p => p.GetSelectedObjects()?.GetCount() > 0);
	public ICommandState GetRenameCommandState() => State(p => p.CanRenameFile());
	public ICommandState GetCopyCommandState() => State(p => p.CanCopy());
	public ICommandState GetPasteCommandState() => State(p => p.CanPaste());
	public ICommandState GetDeleteFolderCommandState() => State(p => p.CanDeleteFolder());
	public ICommandState GetRenameFolderCommandState() => State(p => p.CanRenameFolder());
	/// <summary>
	/// Visibility follows whether the arguments name the copper compare mode.
	/// </summary>
	public ICommandState GetCompareHistoryCommandState(StringBuilder args) =>
		State(p => p.CanCompareHistory(), p => p.CompareHistoryCommandVisible(IsCopperMode(args)));
	public ICommandState GetShowExplorerCommandState() => new CommandState(true);
	public ICommandState GetShowHistoryCommandState() => new CommandState(true);
	/// <summary>
	/// The arguments are not read; the command is enabled whenever a proxy exists.
	/// </summary>
	public ICommandState GetRefreshCommandState(StringBuilder args) => State(p => true);
	public ICommandState GetNewFolderCommandState() => State(p => p.CanCreateNewFolder());
	public ICommandState GetLocalRevertCommandState() => State(p => p.CanLocalRevert());
	public ICommandState GetShowAutobackupsCommandState() => State(p => true);
	public ICommandState GetToggleExplorerViewCommandState() => State(p => true);
	public ICommandState GetLabelVersionCommandState() => State(p => p.CanLabelVersion());
	public ICommandState GetDeleteVersionCommandState() => State(p => p.CanDeleteVersion());
	public ICommandState GetOpenVersionCommandState() => State(p => p.CanOpenVersion());
	public ICommandState GetCompareRevisionsCommandState(StringBuilder args) =>
		State(p => p.CanCompareRevisions(), p => p.CompareRevisionsCommandVisible(IsCopperMode(args)));
	public ICommandState GetOpenRevisionCommandState() => State(p => p.CanOpenRevision());
	public ICommandState GetPurgeHistoryCommandState() => State(p => p.CanPurgeHistory());
	public ICommandState GetHideNotInProjectCommandState() => State(p => true);
	/// <summary>
	/// Only exactly two selected objects enable a compare.
	/// </summary>
	public ICommandState GetCompareFilesCommandState() => State(p => p.GetSelectedObjects()?.GetCount() == 2);

	/// <summary>
	/// Goes to the project handler, so it works without the storage manager.
	/// </summary>
	public void ExecuteCheckOutCommand() => ProjectCommandHandler.CheckoutProject();
	public void ExecuteOpenCommand(StringBuilder args) => StorageManagerCommandProxy?.OpenObjects(args);
	/// <summary>
	/// Deletes the proxy's selection in its focused project through the document handler.
	/// </summary>
	public void ExecuteDeleteCommand()
	{
		var proxy = StorageManagerCommandProxy;
		if (proxy != null)
			DocumentCommandHandler.Delete(proxy.GetFocusedVcsProject(), proxy.GetSelectedObjects());
	}
	/// <summary>
	/// Starts an in-place rename on the first focused file; nothing happens with no file focused.
	/// </summary>
	public void ExecuteRenameCommand()
	{
		var file = StorageManagerCommandProxy?.GetFocusedFile();
		if (file?.GetCount() > 0)
			StorageManagerCommandProxy.StartEditingFile(file.GetItems(0));
	}
	public void ExecuteCopyCommand() => StorageManagerCommandProxy?.Copy();
	public void ExecutePasteCommand() => StorageManagerCommandProxy?.Paste();
	public void ExecuteDeleteFolderCommand() => StorageManagerCommandProxy?.DeleteFolder();
	public void ExecuteRenameFolderCommand()
	{
		var folder = StorageManagerCommandProxy?.GetFocusedFolder();
		if (folder?.GetCount() > 0)
			StorageManagerCommandProxy.StartEditingFolder(folder.GetItems(0));
	}
	public void ExecuteCompareHistoryCommand(StringBuilder arg) => StorageManagerCommandProxy?.CompareHistory(IsCopperMode(arg));
	/// <summary>
	/// Both show commands just open the storage manager.
	/// </summary>
	public void ExecuteShowExplorerCommand() => StorageManagerCommandProxy?.OpenStorageManager();
	public void ExecuteShowHistoryCommand() => StorageManagerCommandProxy?.OpenStorageManager();
	public void ExecuteRefreshCommand(StringBuilder args) => StorageManagerCommandProxy?.Refresh(true);
	public void ExecuteNewFolderCommand() => StorageManagerCommandProxy?.CreateNewFolder();
	public void ExecuteLocalRevertCommand() => StorageManagerCommandProxy?.LocalRevert();
	public void ExecuteRevertToRevisionUrlCommand(StringBuilder args)
	{
		// Reverts only when the parsed arguments carry a Revision value and the focused project is
		// an IVcsProject2; otherwise nothing happens. Null args are parsed as an empty string.
		var parameters = container.Resolve<IParameterParser>().ParseUrlParameters(args?.ToString() ?? string.Empty);
		if (parameters.TryGetValue("Revision", out var revision) && StorageManagerCommandProxy?.GetFocusedVcsProject() is IVcsProject2 project)
			ProjectCommandHandler.RevertToRevision(project, revision);
	}
	/// <summary>
	/// Flips the proxy's autobackup flag; nothing happens without a proxy.
	/// </summary>
	public void ExecuteShowAutobackupsCommand()
	{
		if (StorageManagerCommandProxy != null)
			StorageManagerCommandProxy.ShowAutobackups = !StorageManagerCommandProxy.ShowAutobackups;
	}
	public void ExecuteToggleExplorerViewCommand()
	{
		if (StorageManagerCommandProxy != null)
			StorageManagerCommandProxy.IsClassicView = !StorageManagerCommandProxy.IsClassicView;
	}
	public void ExecuteLabelVersionCommand() => StorageManagerCommandProxy?.LabelVersion();
	public void ExecuteDeleteVersionCommand() => StorageManagerCommandProxy?.DeleteVersion();
	public void ExecuteOpenVersionCommand() => StorageManagerCommandProxy?.OpenVersion();
	public void ExecuteCompareRevisionsCommand(StringBuilder arg) => StorageManagerCommandProxy?.CompareRevisions(IsCopperMode(arg));
	public void ExecuteOpenRevisionCommand() => StorageManagerCommandProxy?.OpenRevision();
	public void ExecutePurgeHistoryCommand() => StorageManagerCommandProxy?.PurgeHistory();
	/// <summary>
	/// The preference flips even with no proxy; only the refresh needs one.
	/// </summary>
	public void ExecuteHideNotInProjectCommand()
	{
		var preferences = container.Resolve<IVcsPreferences>();
		preferences.SetHideNotInProject(!preferences.GetHideNotInProject());
		StorageManagerCommandProxy?.Refresh(true);
	}
	public void ExecuteCompareFilesCommand()
	{
		// Compares only when exactly two objects are selected.
		var files = StorageManagerCommandProxy?.GetSelectedObjects();
		if (files?.GetCount() == 2)
			container.Resolve<IHistoryComparerService>().CompareDocument(files.GetItems(0), files.GetItems(0), files.GetItems(1), false, false, false);
	}

	/// <summary>
	/// Runs a version-control command on the project, documents or folder it names; false when
	/// the command is not one this service runs.
	/// </summary>
	public bool ExecuteVcsCommand(IVcsCommandData data)
	{
		if (data == null)
			return false;
		// This flag is tested before the command value, so it wins whatever Command holds. A
		// project that is not a database-library document reaches the handler as null.
		if (data.IsCheckoutSVNDBLIBWorkingFolders)
			return SvnDbLibCommandHandler.CheckoutSVNDBLIBWorkingFolders(data.Project as IDXPSVNDatabaseLibDocument);
		switch (data.Command)
		{
			case TVcsCommand.vcsRefresh:
			case TVcsCommand.cmdRefreshFolder:
				// Most cases report true once the handler is called, whatever it did; only Revert
				// passes the handler's own result back.
				DocumentCommandHandler.Refresh(data.VcsProject, data.FileNames);
				return true;
			case TVcsCommand.vcsCommit:
				DocumentCommandHandler.Commit(data.VcsProject, data.FileNames);
				return true;
			case TVcsCommand.vcsPush:
				DocumentCommandHandler.CommitAndPush(data.VcsProject, data.FileNames);
				return true;
			case TVcsCommand.cmdCheckIn:
				DocumentCommandHandler.CheckIn(data.VcsProject, data.FileNames, string.Empty);
				return true;
			case TVcsCommand.cmdAdd2Server:
				DocumentCommandHandler.Add(data.VcsProject, data.FileNames, string.Empty);
				return true;
			case TVcsCommand.cmdRevert:
				return DocumentCommandHandler.Revert(data.VcsProject, data.FileNames, data.SilentMode);
			case TVcsCommand.cmdDeleteFile:
				DocumentCommandHandler.Delete(data.VcsProject, data.FileNames);
				return true;
			case TVcsCommand.cmdRemoveFromProject:
				DocumentCommandHandler.Remove(data.VcsProject, data.FileNames);
				return true;
			case TVcsCommand.cmdShowHistory:
				DocumentCommandHandler.History(data.VcsProject, data.FileNames);
				return true;
			case TVcsCommand.cmdResolveConflict:
				DocumentCommandHandler.Resolve(data.VcsProject, data.FileNames);
				return true;
			case TVcsCommand.cmdCompareCopperRoutings:
				// With no file names nothing is compared, yet the command still counts as handled.
				if (data.FileNames?.GetCount() > 0)
					DocumentCommandHandler.CompareWithHead(data.VcsProject, data.FileNames.GetItems(0), data.IsCopperCompareMode);
				return true;
			case TVcsCommand.vcsCleanup:
				DirectoryCommandHandler.CleanUp(data.VcsProject, data.FileNames);
				return true;
			case TVcsCommand.vcsUpdate:
			case TVcsCommand.cmdUpdateToLatest:
				ProjectCommandHandler.Update(data.VcsProject, data.FileNames, true, true);
				return true;
			case TVcsCommand.vcsTestConnection:
				// Test connection forces the connection test on, while refresh-project takes that
				// setting from the data. A null project passes a null path.
				ProjectCommandHandler.RefreshProject(data.VcsProject, data.Project?.DM_ProjectFullPath(), true, data.ExecuteFetch);
				return true;
			case TVcsCommand.cmdRefreshProject:
				ProjectCommandHandler.RefreshProject(data.VcsProject, data.Project?.DM_ProjectFullPath(), data.TestConnection, data.ExecuteFetch);
				return true;
			case TVcsCommand.cmdAdd2Project:
				if (data.FileNames?.GetCount() > 0)
					ProjectCommandHandler.AddProjectToVCS(data.VcsProject, null, data.FileNames.GetItems(0), string.Empty);
				return true;
			default:
				// False tells the caller that this command is not routed here.
				return false;
		}
	}

	public bool CommitProject(ICommitProjectData commitData) => ProjectCommandHandler.CommitProject(commitData);

	/// <summary>
	/// The handler's result is discarded.
	/// </summary>
	public void ExecuteAddTagCommand(IVcsCommandData commandData) => _ = DocumentCommandHandler.AddTag(commandData.VcsProject, false);

	private ICommandState State(Func<IStorageManagerCommandProxy, bool> enabled, Func<IStorageManagerCommandProxy, bool> visible = null)
	{
		var proxy = StorageManagerCommandProxy;
		// Without a proxy the state is simply disabled. Visibility defaults to shown when no
		// visibility rule is given.
		return proxy == null ? new CommandState(false) : new CommandState(enabled(proxy), visible?.Invoke(proxy) ?? true);
	}

	/// <summary>
	/// A case-insensitive substring test for "Mode=" followed by the string form of the PCB copper
	/// compare mode, anywhere in the arguments. Null arguments mean not copper.
	/// </summary>
	private static bool IsCopperMode(StringBuilder args) =>
		args != null && args.ToString().IndexOf("Mode=" + CommandsDefinitions.CompareMode.PCBCopper, StringComparison.OrdinalIgnoreCase) >= 0;
}
