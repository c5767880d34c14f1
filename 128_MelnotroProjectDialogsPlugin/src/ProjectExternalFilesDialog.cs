/*
 * Shows the project's external files through a runner, passing on whether a cancel button appears,
 * and returns the runner's result; the container is disposed on return.
 */
using Melnotro.ProjectDialogs.UI;
using RT_ClientServerInterface;
using RT_ProjectDialogs;

namespace Melnotro.ProjectDialogs.Plugin
{
	public class ProjectExternalFilesDialog : IProjectExternalFilesDialog
	{
		public bool Run(IExternalFiles argFiles, bool showCancelButton)
		{
			using var container = ContainerHelper.Build();
			var runner = new ProjectExternalFilesDialogRunner(container);
			var result = runner.Run(argFiles, showCancelButton);
			return result;
		}
	}
}
