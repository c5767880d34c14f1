/*
 * Converts a source project and its parameters from the EDMS interfaces into mapper objects, runs
 * the clone dialog on them, and maps the cloned project back into out parameters. The mapper and
 * the dialog runner share one container, which is disposed when Run returns.
 */
using System;
using System.Diagnostics;
using Melnotro.ProjectDialogs.Interfaces.Mappers;
using Melnotro.ProjectDialogs.UI;
using Autofac;
using RT_CommonInterfaces;
using Rt_EDMS;
using RT_ProjectDialogs;
using RT_VcsInterfaces;

namespace Melnotro.ProjectDialogs.Plugin
{
	internal class CloneProjectDialog : ICloneProjectDialog
	{
		public bool Run(IEDMS_ManagedProject argSourceProject,
			IInterfaces argSourceProjectParameters,
			long argOpenElapsedTime,
			out IVcsDesignVault argVcsDesignVault,
			out string argProjectName,
			out string argProjectDescription,
			out string argWorkingCopyDir,
			out string argRepositoryPath,
			out string argServerFolder,
			out IInterfaces argProjectParameters)
		{
			// Started before the container is built so the time handed to the runner includes
			// setup; the caller's own open time is passed alongside it.
			var sw = Stopwatch.StartNew();
			using var container = ContainerHelper.Build();
			var mapper = container.Resolve<IEdmsObjectsMapper>();
			var sourceProject = mapper.FromEdms(argSourceProject);
			sourceProject.Parameters = mapper.FromEdms(argSourceProjectParameters);

			var dialog = new CloneDialogRunner(container);
			var result = dialog.Run(sourceProject, sw, argOpenElapsedTime);
			if (result)
			{
				// A true result with no cloned project is raised as an error rather than returning
				// partial output.
				if (dialog.ClonedProject is null) throw new Exception("ClonedProject is not set");

				argVcsDesignVault = dialog.ClonedProject.VcsDesignVault;
				argProjectName = dialog.ClonedProject.Name;
				argProjectDescription = dialog.ClonedProject.Description;
				argWorkingCopyDir = dialog.ClonedProject.WorkingCopyDir;
				argRepositoryPath = dialog.ClonedProject.RepositoryPath;
				argServerFolder = dialog.ClonedProject.ServerFolder;
				argProjectParameters = mapper.ToEdms(dialog.ClonedProject.Parameters);
			}
			else
			{
				// On cancel the vault and the parameter list are null and all strings are empty.
				argVcsDesignVault = null;
				argProjectName = string.Empty;
				argProjectDescription = string.Empty;
				argWorkingCopyDir = string.Empty;
				argRepositoryPath = string.Empty;
				argServerFolder = string.Empty;
				argProjectParameters = null;
			}

			return result;
		}
	}
}
