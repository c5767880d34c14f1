/*
 * Shows the duplicated-project-files dialog for the given file list in a container built for this
 * call, and returns the runner's result.
 */
using Melnotro.ProjectDialogs.UI;
using RT_CommonInterfaces;
using RT_ProjectDialogs;

namespace Melnotro.ProjectDialogs.Plugin
{
	public class DuplicatedProjectFilesDialog : IDuplicatedProjectFilesDialog
	{
		public bool Run(IStrings argDuplicatedProjectFiles)
		{
			using var container = ContainerHelper.Build();
			var runner = new DuplicatedProjectFilesRunner(container);
			var result = runner.Run(argDuplicatedProjectFiles);

			return result;
		}
	}
}
