/*
 * Turns a '|'-separated key=value parameter string into an IVcsCommandData. Action selects the
 * TVcsCommand and ObjectKind selects an OperationTarget. A matching TryAssign method then fills
 * Project, VcsProject and FileNames from the workspace, the storage manager proxy or DocumentPath.
 * The result is null when VCS is disabled or no target can be assigned. A second entry point
 * builds an add-to-project command from a ProjectGUID, and ParseUrlParameters turns a URL query
 * string into a dictionary. Membership in styleCommands decides whether a command works on the
 * project file rather than on the selected document or objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Melnotro.Controls.Wpf;
using Melnotro.VersionControl.Contracts.IoC;
using Melnotro.VersionControl.Contracts.Interfaces;
using Melnotro.VersionControl.Contracts.Models;
using RT_ClientServerInterface;
using RT_VCSFileNames;
using RT_VcsInterfaces;
using DXP;

namespace Melnotro.VersionControl.Commands;

/// <summary>
/// Parsed from ObjectKind by name, ignoring case; because Enum.TryParse also accepts numbers, "3"
/// yields FocusedDocument. A missing or unparseable value gives Unspecified.
/// </summary>
public enum OperationTarget
{
	Unspecified,
	Project,
	FocusedProject,
	FocusedDocument,
	Document,
	PanelDocument,
	Folder
}

public class ParameterParser : IParameterParser
{
	/// <summary>
	/// Project-style commands: for panel and document targets, these make FileNames hold the
	/// project file path instead of the selection or document path.
	/// </summary>
	private static readonly TVcsCommand[] styleCommands = new TVcsCommand[48]
	{
		TVcsCommand.cmdCheckOut,
		TVcsCommand.cmdGetVersion,
		TVcsCommand.cmdDeleteVersion,
		TVcsCommand.cmdChangeLabel,
		TVcsCommand.cmdRevert,
		TVcsCommand.cmdOpenVersion,
		TVcsCommand.cmdOpenRevision,
		TVcsCommand.cmdDeleteFileInHistory,
		TVcsCommand.cmdGetVersionList,
		TVcsCommand.cmdUpdateToRevision,
		TVcsCommand.cmdCompareHistory,
		TVcsCommand.cmdDeleteFile,
		TVcsCommand.cmdRenameFile,
		TVcsCommand.cmdCopyFile,
		TVcsCommand.cmdShowHistory,
		TVcsCommand.cmdShowExplorer,
		TVcsCommand.cmdNewFolder,
		TVcsCommand.cmdDeleteFolder,
		TVcsCommand.cmdRenameFolder,
		TVcsCommand.cmdShowNaturalView,
		TVcsCommand.cmdShowExplorerView,
		TVcsCommand.cmdAdd2Project,
		TVcsCommand.cmdRemoveFromProject,
		TVcsCommand.cmdShowAutoBackups,
		TVcsCommand.cmdRestoreAutoBackup,
		TVcsCommand.cmdDeleteAutobackup,
		TVcsCommand.cmdAddRevisionNote,
		TVcsCommand.cmdChangeStatus,
		TVcsCommand.cmdChangeFileName,
		TVcsCommand.cmdChangeFolderName,
		TVcsCommand.cmdUnlocked,
		TVcsCommand.cmdResolveConflict,
		TVcsCommand.cmdConfigurationRevisionInfo,
		TVcsCommand.cmdAddUnmanagedItemsToProject,
		TVcsCommand.cmdCheckItemActivityStatus,
		TVcsCommand.cmdLocalRevert,
		TVcsCommand.cmdCheckIn,
		TVcsCommand.cmdRenameProject,
		TVcsCommand.cmdCompareCopperRoutings,
		TVcsCommand.cmdOpenFile,
		TVcsCommand.cmdUpdateToLatest,
		TVcsCommand.cmdAdd2Server,
		TVcsCommand.cmdRefreshFolder,
		TVcsCommand.cmdCheckProjectObsolete,
		TVcsCommand.cmdGetUnmanagedDocumentHash,
		TVcsCommand.cmdShowFilters,
		TVcsCommand.cmdPasteFile,
		TVcsCommand.cmdShowHistoryFetch
	};

	/// <summary>
	/// Group 1 is the key, group 3 a double-quoted value without quotes, group 4 an unquoted value.
	/// The key group stops at '&' or '=', so each pair on one line is matched separately.
	/// </summary>
	private static readonly Regex UrlQueryParametersParser = new Regex("[?&]([^&=]+)=(\"([^\"]*)\"|([^&#]*))");

	/// <summary>
	/// TryGetParameterValue splits on the same characters, given as literals.
	/// </summary>
	public const char ParameterSplitter = '|';

	public const char KeyValueSplitter = '=';

	private readonly IVcsFileNamesFactory fileNamesFactory;

	private readonly IVcsCommandService commandService;

	private IDXPWorkSpace workspace;

	private IVcsPreferences vcsPreferences;

	public ParameterParser(IDXPWorkSpace workspace, IVcsPreferences vcsPreferences, IVcsFileNamesFactory fileNamesFactory, IVcsCommandService commandService)
	{
		this.workspace = workspace;
		this.vcsPreferences = vcsPreferences;
		this.fileNamesFactory = fileNamesFactory;
		this.commandService = commandService;
	}

	/// <summary>
	/// Returns null when VCS is disabled or the chosen target cannot be filled; otherwise it
	/// returns the command, flags and target data.
	/// </summary>
	public IVcsCommandData GetVcsCommandData(string parameters)
	{
		if (!vcsPreferences.IsVcsEnabled())
		{
			return null;
		}
		TVcsCommand command = GetVcsCommand(parameters);
		IVcsCommandData vcsCommandData = new VcsCommandData();
		vcsCommandData.Command = command;
		// True only for cmdCompareCopperRoutings together with Mode=PCBCopper.
		vcsCommandData.IsCopperCompareMode = vcsCommandData.Command == TVcsCommand.cmdCompareCopperRoutings && IsCopperCompareMode(parameters);
		// The working-folders flag is checked only when Action gave no TVcsCommand, so that Action
		// value cannot clash with a real command.
		if (vcsCommandData.Command == TVcsCommand.cmdNop && TryGetParameterValue(parameters, "Action", out var parameterValue))
		{
			vcsCommandData.IsCheckoutSVNDBLIBWorkingFolders = "CheckoutSVNDBLIBWorkingFolders".Equals(parameterValue, StringComparison.CurrentCultureIgnoreCase);
		}
		// ParameterList parses the same string on its own; the three flags default to false and
		// DocumentPath to null.
		ParameterList parameterList = new ParameterList(parameters);
		vcsCommandData.ParameterList = parameterList;
		vcsCommandData.TestConnection = parameterList.GetParameterValueDef("TestConnection", false);
		vcsCommandData.ExecuteFetch = parameterList.GetParameterValueDef("ExecuteFetch", false);
		vcsCommandData.SilentMode = parameterList.GetParameterValueDef("SilentMode", false);
		vcsCommandData.DocumentPath = parameterList.GetParameterValueDef("DocumentPath", (string)null);
		bool targetAssigned = false;
		switch (GetOperationTarget(parameters))
		{
		case OperationTarget.Project:
		{
			// A Project target takes its path from DocumentPath; an absent key gives an empty
			// path, which selects the focused project.
			string projectPath = GetProjectPath(parameters);
			targetAssigned = TryAssignProjectData(vcsCommandData, projectPath);
			break;
		}
		case OperationTarget.FocusedProject:
			targetAssigned = TryAssignProjectData(vcsCommandData, string.Empty);
			break;
		case OperationTarget.FocusedDocument:
		case OperationTarget.Document:
			targetAssigned = TryAssignDocumentData(vcsCommandData);
			break;
		case OperationTarget.PanelDocument:
			targetAssigned = TryAssignPanelData(vcsCommandData);
			break;
		case OperationTarget.Folder:
			targetAssigned = TryAssignFolderData(vcsCommandData);
			break;
		case OperationTarget.Unspecified:
			// With no ObjectKind, success depends only on the working-folders action; Project and
			// FileNames stay unset.
			targetAssigned = vcsCommandData.IsCheckoutSVNDBLIBWorkingFolders;
			break;
		}
		if (!targetAssigned)
		{
			return null;
		}
		return vcsCommandData;
	}

	/// <summary>
	/// Throws when ProjectGUID is absent or empty. Returns null after a warning when no open
	/// project has that GUID, and null when the project already has an IVcsProject.
	/// </summary>
	public IVcsCommandData GetVcsAddProjectCommandData(string parameters)
	{
		if (!vcsPreferences.IsVcsEnabled())
		{
			return null;
		}
		if (!TryGetParameterValue(parameters, "ProjectGUID", out var parameterValue) || string.IsNullOrEmpty(parameterValue))
		{
			throw new ArgumentException("ProjectGUID parameter is not provided or the syntax is incorrect.");
		}
		IDXPProject projectByGUID = GetProjectByGUID(parameterValue);
		if (projectByGUID == null)
		{
			MessageBox.ShowWarning("Please open the project to perform this action", "Warning");
			return null;
		}
		if (projectByGUID.DM_GetVCSProject() is IVcsProject)
		{
			return null;
		}
		return new VcsCommandData
		{
			Command = TVcsCommand.cmdAdd2Project,
			FileNames = fileNamesFactory.CreateFromSingleFileName(projectByGUID.DM_ProjectFullPath())
		};
	}

	private bool TryAssignFolderData(IVcsCommandData data)
	{
		// Fails on a null or empty selection; VcsProject is read only after the selection passes.
		data.FileNames = commandService.StorageManagerCommandProxy.GetSelectedFolders();
		if (!IsFileNamesObjectValid(data.FileNames))
		{
			return false;
		}
		data.VcsProject = commandService.StorageManagerCommandProxy.GetFocusedVcsProject();
		return true;
	}

	/// <summary>
	/// Project-style commands always succeed here, even with no project found, in which case
	/// FileNames stays unset. Other commands need a non-empty selected-object list.
	/// </summary>
	private bool TryAssignPanelData(IVcsCommandData data)
	{
		data.VcsProject = commandService.StorageManagerCommandProxy.GetFocusedVcsProject();
		bool result = false;
		if (IsProjectStyleCommand(data.Command))
		{
			// Falls back to the workspace's focused project when the panel has no focused VCS
			// project.
			IDXPProject iDXPProject = ((data.VcsProject == null) ? workspace.DM_FocusedProject() : data.VcsProject.GetProject());
			data.Project = iDXPProject;
			if (iDXPProject != null)
			{
				data.FileNames = fileNamesFactory.CreateFromSingleFileName(iDXPProject.DM_ProjectFullPath());
			}
			result = true;
		}
		else
		{
			data.FileNames = commandService.StorageManagerCommandProxy.GetSelectedObjects();
			result = IsFileNamesObjectValid(data.FileNames);
		}
		return result;
	}

	private bool TryAssignDocumentData(IVcsCommandData data)
	{
		// With DocumentPath set, the lookup includes missing documents; if the workspace is not an
		// IDXPWorkspace2, the result is null and the path is retried as a project.
		IDXPDocument iDXPDocument = ((string.IsNullOrEmpty(data.DocumentPath) ? workspace.DM_FocusedDocument() : (workspace as IDXPWorkspace2)?.DM_GetDocumentFromPathIncludingMissing(data.DocumentPath)));
		if (iDXPDocument == null)
		{
			if (!string.IsNullOrEmpty(data.DocumentPath))
			{
				// An unresolved document path is treated as a project path, so a project file path
				// given here still works.
				return TryAssignProjectData(data, data.DocumentPath);
			}
			return false;
		}
		IDXPProject iDXPProject = iDXPDocument.DM_Project();
		data.Project = iDXPProject;
		if (iDXPProject == null)
		{
			return false;
		}
		data.VcsProject = iDXPProject.DM_GetVCSProject() as IVcsProject;
		if (data.VcsProject == null)
		{
			// Documents whose project has no IVcsProject get one from the SVN DbLib handler,
			// resolved through the container and keyed by the document path.
			data.VcsProject = Container.Resolve<IVcsCommandService>().SvnDbLibCommandHandler.SVNDblibDoc_GetSVNDbLibVCSProject(iDXPDocument.DM_FullPath());
		}
		string filePath = (IsProjectStyleCommand(data.Command) ? iDXPDocument.DM_Project().DM_ProjectFullPath() : iDXPDocument.DM_FullPath());
		data.FileNames = fileNamesFactory.CreateFromSingleFileName(filePath);
		return true;
	}

	private bool TryAssignProjectData(IVcsCommandData data, string projectPath)
	{
		// An empty path selects the focused project. VcsProject may come out null for a project
		// outside VCS, yet the method still returns true.
		IDXPProject iDXPProject = (string.IsNullOrEmpty(projectPath) ? workspace.DM_FocusedProject() : workspace.DM_GetProjectFromPath(projectPath));
		data.Project = iDXPProject;
		if (iDXPProject == null)
		{
			return false;
		}
		data.VcsProject = iDXPProject.DM_GetVCSProject() as IVcsProject;
		data.FileNames = fileNamesFactory.CreateFromSingleFileName(iDXPProject.DM_ProjectFullPath());
		return true;
	}

	private bool IsProjectStyleCommand(TVcsCommand command)
	{
		return styleCommands.Contains(command);
	}

	private TVcsCommand GetVcsCommand(string parameters)
	{
		// For example, Action=checkout becomes "cmdcheckout", which parses case-insensitively to
		// cmdCheckOut; a missing or unknown action gives cmdNop.
		if (TryGetParameterValue(parameters, "Action", out var parameterValue) && Enum.TryParse<TVcsCommand>("cmd" + parameterValue, ignoreCase: true, out var result))
		{
			return result;
		}
		return TVcsCommand.cmdNop;
	}

	private OperationTarget GetOperationTarget(string parameters)
	{
		if (TryGetParameterValue(parameters, "ObjectKind", out var parameterValue) && Enum.TryParse<OperationTarget>(parameterValue, ignoreCase: true, out var result))
		{
			return result;
		}
		return OperationTarget.Unspecified;
	}

	private string GetProjectPath(string parameters)
	{
		if (TryGetParameterValue(parameters, "DocumentPath", out var parameterValue))
		{
			return parameterValue;
		}
		return string.Empty;
	}

	public bool TryGetParameterValue(string parameters, string parameterKey, out string parameterValue)
	{
		// Segments are scanned in order and the first key match wins. The scan stops with false at
		// the first segment that does not split into exactly two parts, even if a later segment
		// holds the key. For example, in "Action=Open|Flag|Mode=PCBCopper" the key Mode is not
		// found, and a value that itself contains '=' is never returned.
		string[] segments = parameters.Split('|');
		foreach (string segment in segments)
		{
			string[] keyAndValue = segment.Split('=');
			if (keyAndValue.Length != 2)
			{
				parameterValue = null;
				return false;
			}
			if (keyAndValue.First().Equals(parameterKey, StringComparison.CurrentCultureIgnoreCase))
			{
				parameterValue = keyAndValue.Last();
				return true;
			}
		}
		parameterValue = null;
		return false;
	}

	public IDictionary<string, string> ParseUrlParameters(string parametersStr)
	{
		// Unescaping happens before matching, so an encoded '&' inside a value splits it into
		// separate pairs. For example, "?a=1&b=\"x y\"" gives a → "1" and b → "x y".
		parametersStr = Uri.UnescapeDataString(parametersStr);
		// Group 3 is read for quoted values and group 4 otherwise. Repeated keys make
		// ToDictionary throw.
		return UrlQueryParametersParser.Matches(parametersStr).Cast<Match>().ToDictionary((Match m) => m.Groups[1].Value, (Match m) => m.Groups[3].Success ? m.Groups[3].Value : m.Groups[4].Value);
	}

	private bool IsFileNamesObjectValid(IVcsFileNames fileNames)
	{
		// Null and zero-count name lists both count as an empty selection.
		if (fileNames != null)
		{
			return fileNames.GetCount() > 0;
		}
		return false;
	}

	/// <summary>
	/// The Mode value must equal "PCBCopper", ignoring case; an absent Mode gives false.
	/// </summary>
	private bool IsCopperCompareMode(string parameters)
	{
		if (TryGetParameterValue(parameters, "Mode", out var parameterValue))
		{
			return "PCBCopper".Equals(parameterValue, StringComparison.CurrentCultureIgnoreCase);
		}
		return false;
	}

	private IDXPProject GetProjectByGUID(string projectGuid)
	{
		// A linear scan that skips projects with an empty managed GUID and returns the first
		// project whose GUID matches, ignoring case.
		for (int i = 0; i < workspace.DM_ProjectCount(); i++)
		{
			IDXPProject iDXPProject = workspace.DM_Projects(i);
			if (iDXPProject.DM_ManagedProjectGUID() != string.Empty && string.Equals(iDXPProject.DM_ManagedProjectGUID(), projectGuid, StringComparison.OrdinalIgnoreCase))
			{
				return iDXPProject;
			}
		}
		return null;
	}
}
