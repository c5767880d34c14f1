/*
 * Loads a managed project's details from the server and decides which local folder holds its
 * working copy. The constructor stores only the project identity and the shared flag. LoadInfo
 * must run before the name, repository path, type, parameters and design vault getters return
 * loaded values. LoadInfo picks the working-copy folder in a fixed order: a vault property for
 * shared external Git projects, then a saved local path for external Git or the vault's default
 * folder joined with the project name, then a per-user stored path that exists on disk, then a
 * final fallback.
 */
using System;
using System.IO;
using Melnotro.Dxp.Classes;
using Melnotro.Edp.Classes;
using Melnotro.WorkspaceManager.Core;
using static Basic.DotNetHelpers;
using DXP;
using EDP;
using Rt_EDMS;
using RT_InterfaceListAdapter;
using RT_VcsInterfaces;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel;

internal class ManagedProjectInfo : IManagedProjectInfo
{
	private string fManagedProjectGUID;

	private string fProjectName;

	private string fWorkingCopyDir;

	private IVcsDesignVault fVcsDesignVault;

	private string fProjectRepositoryPath;

	private string fProjectType;

	private IInterfaceListAdapter fProjectParameters;

	private bool fIsShared;

	private string fSubjectGUID;

	private string fVaultGUID;

	public ManagedProjectInfo(string aManagedProjectGUID, bool aIsShared, string aSubjectGUID, string aVaultGUID)
	{
		fManagedProjectGUID = aManagedProjectGUID;
		fIsShared = aIsShared;
		fSubjectGUID = aSubjectGUID;
		fVaultGUID = aVaultGUID;
	}

	public bool GetIsShared()
	{
		return fIsShared;
	}

	public string GetManagedProjectGUID()
	{
		return fManagedProjectGUID;
	}

	public string GetProjectName()
	{
		return fProjectName;
	}

	public IInterfaceListAdapter GetProjectParameters()
	{
		return fProjectParameters;
	}

	public string GetProjectRepositoryPath()
	{
		return fProjectRepositoryPath;
	}

	public string GetProjectType()
	{
		return fProjectType;
	}

	public IVcsDesignVault GetVcsDesignVault()
	{
		return fVcsDesignVault;
	}

	public string GetWorkingCopyDir()
	{
		return fWorkingCopyDir;
	}

	public bool LoadInfo()
	{
		// True only when a vault has already been resolved and it reports both the Git repository
		// type and the GIT provider, so calls made before the vault lookup always yield false.
		bool IsExternalGit()
		{
			if (fVcsDesignVault == null)
			{
				return false;
			}
			if (fVcsDesignVault.GetRepositoryType() == TRepositoryType.RT_Git)
			{
				return fVcsDesignVault.GetProviderType() == TProviderType.ptGIT;
			}
			return false;
		}
		IEDMS_DXPServerManager dxpServerManager = Edms.GetDxpServerManager();
		if (dxpServerManager == null)
		{
			return false;
		}
		IEDMS_ManagedProjectsService projectsService;
		// Shared projects get their service through WorkspaceUtils with read rights. Non-shared
		// projects use the server manager's own service, which needs a live session.
		if (fIsShared)
		{
			projectsService = WorkspaceUtils.GetProjectsService(fVaultGUID, fManagedProjectGUID, fIsShared, fSubjectGUID, Rt_EDMS.Consts.cAccessRights_Read, out bool _);
		}
		else
		{
			// An empty session ID opens the login UI, and if that login does not succeed the load
			// stops with false.
			if (string.IsNullOrEmpty(dxpServerManager.GetSessionID()) && !dxpServerManager.LoginWithUI(string.Empty))
			{
				return false;
			}
			projectsService = dxpServerManager.GetProjectsService();
		}
		if (projectsService == null)
		{
			WorkspaceUtils.ShowProjectPermissionError(fProjectName);
			return false;
		}
		// A server error message is shown when one comes back; otherwise a missing project is
		// reported as a permission problem.
		IEDMS_ManagedProject projectByGUID = projectsService.GetProjectByGUID(fManagedProjectGUID, out var aErrMsg);
		if (projectByGUID == null)
		{
			if (!string.IsNullOrEmpty(aErrMsg))
			{
				DXP.Utils.ShowError(aErrMsg, "");
			}
			else
			{
				WorkspaceUtils.ShowProjectPermissionError(fProjectName);
			}
			return false;
		}
		// These fields are filled only after the project record is found, so an earlier false
		// return leaves them as they were.
		fProjectName = projectByGUID.GetHRID();
		fProjectRepositoryPath = projectByGUID.GetRepositoryPath();
		fProjectType = projectByGUID.GetProjectType();
		fProjectParameters = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter(projectByGUID.GetParameters());
		IVcsManager aResult = null;
		if (RtVcsUtils.GetVCSManager(ref aResult) && aResult is IVcsBasedProjectCommands vcsBasedProjectCommands)
		{
			// The vault is looked up by a full GUID built from the repository GUID, the vault GUID
			// and the shared flag.
			string repositoryFullGUID = WorkspaceUtils.GetRepositoryFullGUID(projectByGUID.GetRepositoryGUID(), fVaultGUID, fIsShared);
			fVcsDesignVault = vcsBasedProjectCommands.GetDesignVaultByGUID(repositoryFullGUID);
			// A shared project with no registered vault gets one created. If its default working
			// copy is blank, it is set to the workspace's default document path.
			if (fVcsDesignVault == null && fIsShared)
			{
				fVcsDesignVault = WorkspaceUtils.GetOrCreateSharedVcsDesignVault(projectByGUID.GetRepositoryGUID(), fVaultGUID, fManagedProjectGUID, fWorkingCopyDir);
				if (string.IsNullOrEmpty(fVcsDesignVault.GetDefaultWorkingCopy()))
				{
					fVcsDesignVault.SetDefaultWorkingCopy(IoCProvider.Resolve<IWorkspacePreferences>().GetDefaultDocumentPath());
				}
				if (string.IsNullOrEmpty(fWorkingCopyDir) && IsExternalGit())
				{
					if (fVcsDesignVault is IVcsDesignVault2 vcsDesignVault)
					{
						fWorkingCopyDir = vcsDesignVault.GetPropertyValue("WorkingCopyPath", "viaUI");
						if (!string.IsNullOrEmpty(fWorkingCopyDir) && !string.IsNullOrEmpty(fProjectRepositoryPath))
						{
							// The repository path uses forward slashes and is turned into a
							// subfolder: for example, "Boards/Main" under "C:\Work" gives
							// "C:\Work\Boards\Main".
							string aString = fProjectRepositoryPath.Replace("/", "\\");
							fWorkingCopyDir = Path.Combine(fWorkingCopyDir, aString);
						}
					}
				}
			}
		}
		// External Git projects only fill an empty folder from the saved local path and never
		// append the project name. Other projects get a base folder with the project name
		// appended.
		if (IsExternalGit())
		{
			if (string.IsNullOrEmpty(fWorkingCopyDir))
			{
				fWorkingCopyDir = ProjectUtils.LoadManagedProjectLocalPath(fManagedProjectGUID);
			}
		}
		else
		{
			if (string.IsNullOrEmpty(fWorkingCopyDir) && fVcsDesignVault != null)
			{
				fWorkingCopyDir = fVcsDesignVault.GetDefaultWorkingCopy();
			}
			if (string.IsNullOrEmpty(fWorkingCopyDir))
			{
				fWorkingCopyDir = IoCProvider.Resolve<IWorkspacePreferences>().GetDefaultDocumentPath();
			}
			// For example, a base folder of "C:\Docs" and the project name "PRJ-1" give
			// "C:\Docs\PRJ-1".
			if (!string.IsNullOrEmpty(fWorkingCopyDir) && !string.IsNullOrEmpty(fProjectName))
			{
				fWorkingCopyDir = Path.Combine(fWorkingCopyDir, fProjectName);
			}
		}
		IEDMS_ManagedProjectsServicePreferences preferences = projectsService.GetPreferences();
		IEDMS_DXPServerUserInfo userInfo = dxpServerManager.GetUserInfo();
		if (preferences != null && userInfo != null)
		{
			// A per-user path stored in the service preferences replaces every choice above, but
			// only when that directory exists on disk.
			preferences.GetManagedProjectLocalPath(userInfo.GetGUID(), fManagedProjectGUID, out var aPath);
			if (!string.IsNullOrEmpty(aPath) && Directory.Exists(aPath))
			{
				fWorkingCopyDir = aPath;
			}
		}
		// Last fallback: the vault's default working copy plus the project name, or a folder named
		// after the repository GUID under the application data "Projects" directory.
		if (string.IsNullOrEmpty(fWorkingCopyDir))
		{
			if (fVcsDesignVault != null)
			{
				fWorkingCopyDir = Path.Combine(fVcsDesignVault.GetDefaultWorkingCopy(), fProjectName);
			}
			else
			{
				fWorkingCopyDir = Path.Combine(DXP.GlobalVars.ClientAPI.SpecialFolder_MelnotroApplicationData(), "Projects", projectByGUID.GetRepositoryGUID());
			}
		}
		// Returns true once the project record was found, whichever source supplied the
		// working-copy folder.
		return true;
	}

	public void SetProjectName(string aValue)
	{
		fProjectName = aValue;
	}

	/// <summary>
	/// A value set before LoadInfo survives the steps that only fill an empty folder, but an
	/// existing per-user stored path still replaces it.
	/// </summary>
	public void SetWorkingCopyDir(string aValue)
	{
		fWorkingCopyDir = aValue;
	}
}
