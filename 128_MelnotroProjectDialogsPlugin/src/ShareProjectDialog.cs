/*
 * Builds a share model for a project and runs the share dialog on it, in a container made by
 * BuildShareProject. The model comes either from an open IDXPProject or, in
 * RunForUsersByProjectGUID, from vault and project GUIDs looked up through the vault manager. An
 * optional list of user emails preselects who to share with.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Melnotro.Dxp.Classes;
using Melnotro.ProjectDialogs.Interfaces.Dto;
using Melnotro.ProjectDialogs.UI;
using RT_ClientServerInterface;
using RT_CommonInterfaces;
using RT_EDMS_Extensions.Interfaces;
using RT_ProjectDialogs;

namespace Melnotro.ProjectDialogs.Plugin
{
	internal partial class ShareProjectDialog : IShareProjectDialog
	{
		public bool Run(IDXPProject argProject)
		{
			// Run is RunForUsers with no emails, so the model keeps its default snapshot setting.
			return RunForUsers(argProject, null);
		}

		public bool RunForUsers(IDXPProject argProject, IStrings argUserEmailsToShare)
		{
			var stopWatch = Stopwatch.StartNew();
			using var container = ContainerHelper.BuildShareProject();

			var model = GetShareProjectModel(argProject);
			// When one or more emails are given, they are copied into the model and snapshots are
			// disabled; null or an empty list leaves both untouched.
			if (argUserEmailsToShare != null && argUserEmailsToShare.GetCount() > 0)
			{
				var userEmailsToShare = new List<string>();
				for (var i = 0; i < argUserEmailsToShare.GetCount(); i++)
					userEmailsToShare.Add(argUserEmailsToShare.GetItem(i));

				model.UsersToShare = userEmailsToShare;
				model.IsSnapshotDisabled = true;
			}

			var runner = new ShareDialogRunner(container, model);
			var result = runner.Run(stopWatch);
			return result;
		}

		private ShareProjectModel GetShareProjectModel(IDXPProject project)
		{
			// The GUID is passed as a delegate made from the method DM_ManagedProjectGUID, not as
			// its value.
			var result = new ShareProjectModel(project.DM_ManagedProjectGUID)
			{
				ProjectFullPath = project.DM_ProjectFullPath(),
				ProjectName = Path.GetFileNameWithoutExtension(project.DM_ProjectFileName()),
				ServerGuid = project.DM_ManagedProjectGUID(),
				VaultGuid = project.DM_VaultGUID(),
				VaultHRID = project.DM_VaultHRID(),
				IsSharedWithMe = project.DM_IsSharedWithMe()
			};

			return result;
		}

		public bool RunForUsersByProjectGUID(string vaultGUID, string projectGUID, IStrings argUserEmailsToShare)
		{
			var stopWatch = Stopwatch.StartNew();
			
			// Returns false without showing a dialog when the vault manager is null or no
			// installed vault has this GUID.
			var vault = EDP.Utils.GetVaultManager()?
				.GetInstalledVaultByGUID(vaultGUID);
			
			if (vault is null)
			{
				return false;
			}

			var vaultHRID = vault.GetHRID();

			var projectName = this.GetProjectName(vault, projectGUID);

			using var container = ContainerHelper.BuildShareProject();

			var model = this.GetShareProjectModelByGUIDs(projectName,
				projectGUID, vaultGUID, vaultHRID);

			if (argUserEmailsToShare is not null && argUserEmailsToShare.GetCount() > 0)
			{
				var userEmailsToShare = new List<string>();
				for (var i = 0; i < argUserEmailsToShare.GetCount(); i++)
				{
					userEmailsToShare.Add(argUserEmailsToShare.GetItem(i));
				}

				model.UsersToShare = userEmailsToShare;
			}

			var runner = new ShareDialogRunner(container, model);
			var result = runner.Run(stopWatch);
			return result;
		}

		private ShareProjectModel GetShareProjectModelByGUIDs(string projectName, string projectGUID,
			string vaultGUID, string vaultHRID)
		{
			// A lambda returning projectGUID supplies the GUID delegate. With no local project the
			// path is empty, IsSharedWithMe is false, and snapshots are disabled here whether or
			// not emails are given.
			var result = new ShareProjectModel(() => projectGUID)
			{
				ProjectFullPath = string.Empty,
				ProjectName = projectName,
				ServerGuid = projectGUID,
				VaultGuid = vaultGUID,
				VaultHRID = vaultHRID,
				IsSharedWithMe = false,
				IsSnapshotDisabled = true
			};

			return result;
		}
	}
}
