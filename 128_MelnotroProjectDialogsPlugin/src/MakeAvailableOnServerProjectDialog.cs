/*
 * Runs the make-available-on-server dialog in two forms. Run takes loose arguments and answers
 * through ref and out parameters. RunEx reads its inputs from a parameter object and writes the
 * results, the migration settings and the default ACL list back into it. Both time the call with a
 * stopwatch started before the container is built, and both change outputs only when the dialog
 * succeeds.
 */
using System.Diagnostics;
using Melnotro.ProjectDialogs.UI;
using Melnotro.Sdk.DxpAppServer.Projects;
using RT_CommonInterfaces;
using RT_ClientServerInterface;
using RT_ProjectDialogs;
using RT_VcsInterfaces;

namespace Melnotro.ProjectDialogs.Plugin
{
	internal class MakeAvailableOnServerProjectDialog : IMakeAvailableOnServerProjectDialog
	{
		public bool Run(
			string argProjectFullPath,
			string argExternalRepositoryAddress,
			string argBaseVaultFolder,
			ref string argProjectName,
			ref string argProjectRepositoryPath,
			long argOpenElapsedTime,
			out IVcsDesignVault argVcsDesignVault,
			out string argVaultFolder,
			out string argDescription,
			out bool argUseSimpleSync,
			out long argExecuteElapsedTime)
		{
			var stopWatch = Stopwatch.StartNew();
			using var container = ContainerHelper.Build();
			// Outs are assigned first because a false result returns them untouched;
			// argProjectName and argProjectRepositoryPath keep their incoming values in that case.
			argVaultFolder = string.Empty;
			argDescription = string.Empty;
			argVcsDesignVault = null;
			argUseSimpleSync = false;
			argExecuteElapsedTime = 0;

			var runner = new MakeAvailableOnServerDialogRunner(container);

			// This entry point passes no validator and no external files to the runner.
			const IMakeAvailableOnlineValidator validator = null;
			const IExternalFiles externalFiles = null;

			// The external-repository flag comes from the address: a null or empty address gives
			// false, and any other text gives true.
			var result = runner.Run(
				argProjectName,
				argProjectFullPath,
				argBaseVaultFolder,
				!string.IsNullOrEmpty(argExternalRepositoryAddress),
				argExternalRepositoryAddress,
				argProjectRepositoryPath,
				stopWatch, argOpenElapsedTime,
				validator, externalFiles);

			if (result)
			{
				argProjectName = runner.ProjectName;
				argDescription = runner.ProjectDescription;
				argVaultFolder = runner.ProjectServerFolder;
				argVcsDesignVault = runner.ProjectVcsDesignVault;
				argProjectRepositoryPath = runner.ProjectRepositoryFolder;
				argUseSimpleSync = runner.UseSimpleSync;
				argExecuteElapsedTime = runner.ExecuteElapsedTime;
			}

			return result;
		}

		public bool RunEx(
			IMakeAvailableOnServerProjectDialogParameters argParameters,
			IMakeAvailableOnlineValidator argValidator)
		{
			var stopWatch = Stopwatch.StartNew();
			using var container = ContainerHelper.Build();

			var runner = new MakeAvailableOnServerDialogRunner(container);

			var result = runner.Run(
				argParameters.GetProjectName(),
				argParameters.GetProjectFullPath(),
				argParameters.GetBaseVaultFolder(),
				argParameters.GetIsExternalRepository(),
				argParameters.GetExternalRepositoryAddress(),
				argParameters.GetProjectRepositoryPath(),
				stopWatch, argParameters.GetOpenElapsedTime(),
				argValidator, argParameters.GetExternalFiles());

			// On cancel nothing is written back into argParameters.
			if (result)
			{
				argParameters.SetProjectName(runner.ProjectName);
				argParameters.SetProjectRepositoryPath(runner.ProjectRepositoryFolder);
				argParameters.SetDescription(runner.ProjectDescription);
				argParameters.SetVaultFolder(runner.ProjectServerFolder);
				argParameters.SetVcsDesignVault(runner.ProjectVcsDesignVault);
				argParameters.SetUseSimpleSync(runner.UseSimpleSync);
				argParameters.SetExecuteElapsedTime(runner.ExecuteElapsedTime);
				argParameters.SetDoMigrationFromExternalVcs(runner.ProjectDoMigrationFromExternalVcs);
				argParameters.SetVcsDesignVaultForMigrateTo(runner.ProjectVcsDesignVaultForMigrateTo);

				// The runner's ACLs are copied one by one into a new ADInterfaces list, with each
				// element taken as an ACLObject, before the list is stored on the parameter
				// object.
				var aclList = new DXP.ADInterfaces();
				var acls = runner.DefaultProjectAclList;
				foreach (ACLObject acl in acls)
					aclList.Add(acl);

				argParameters.SetProjectAclList(aclList);
			}

			return result;

		}
	}
}
