using Autofac;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Dto;
using Melnotro.ProjectDialogs.UI;

namespace Melnotro.ProjectDialogs.Plugin
{
	internal partial class OpenProjectDialog
	{
		/// <summary>
		/// Runs the open dialog on the focused place and hands the host the project picked: a
		/// local project's file, or a managed project (of the connected server, or shared by another
		/// workspace) with its repository and the working copy it opens into. Outputs stay empty
		/// when the dialog is cancelled.
		/// </summary>
		private bool DoRun(
			string argFocusedCategory,
			out string argDocumentPath,
			out string argVCSProjectFileName,
			out string argManagedProjectGUID,
			out string argSubjectGUID,
			out string argServerGUID,
			out string argDocumentKind,
			out string argProjectRepositoryPath,
			out string argWorkingCopyDir,
			out RT_VcsInterfaces.IVcsDesignVault argVcsDesignVault,
			out RT_CommonInterfaces.IInterfaces argProjectParameters,
			out Rt_EDMS.TManagedProjectSource argProjectSource,
			out bool argNeedLoadHistory)
		{
			argDocumentPath = argVCSProjectFileName = argManagedProjectGUID = argSubjectGUID = argServerGUID = string.Empty;
			argDocumentKind = argProjectRepositoryPath = argWorkingCopyDir = string.Empty;
			argVcsDesignVault = null;
			argProjectParameters = null;
			argProjectSource = Rt_EDMS.TManagedProjectSource.EDMS_MPS_LOCAL;
			argNeedLoadHistory = false;

			using var container = ContainerHelper.Build();
			var runner = new OpenDialogRunner(container);
			if (!runner.Run(argFocusedCategory))
				return false;

			switch (runner.Result)
			{
				case OpeningLocalProject local:
					argDocumentPath = local.Path;
					break;
				case OpeningManagedProject managed:
					argServerGUID = container.Resolve<IActiveConnectionProvider>().VaultGuid;
					argManagedProjectGUID = managed.Guid;
					argVCSProjectFileName = managed.Name;
					argDocumentKind = managed.Type;
					argProjectRepositoryPath = managed.RepositoryPath;
					argWorkingCopyDir = managed.WorkingCopyDir;
					argVcsDesignVault = managed.VcsDesignVault;
					argProjectParameters = managed.Parameters;
					argNeedLoadHistory = managed.NeedLoadHistory;
					break;
				case OpeningSharedProject shared:
					argSubjectGUID = shared.SubjectGuid;
					argServerGUID = shared.WorkspaceGuid;
					argManagedProjectGUID = shared.Guid;
					argVCSProjectFileName = shared.Name;
					argDocumentKind = shared.Type;
					argProjectRepositoryPath = shared.RepositoryPath;
					argWorkingCopyDir = shared.WorkingCopyDir;
					argVcsDesignVault = shared.VcsDesignVault;
					argProjectParameters = shared.Parameters;
					argProjectSource = Rt_EDMS.TManagedProjectSource.EDMS_MPS_EDMS_SHARE;
					break;
			}
			return true;
		}
	}
}
