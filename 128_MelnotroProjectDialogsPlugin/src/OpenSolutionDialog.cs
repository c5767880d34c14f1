/*
 * Runs the open-solution dialog and returns its result; argSolution is set from the runner's
 * selection whether or not the dialog succeeded.
 */
using Melnotro.ProjectDialogs.UI;
using RT_ProjectDialogs;

namespace Melnotro.ProjectDialogs.Plugin
{
	public class OpenSolutionDialog : IOpenSolutionDialog
	{
		public bool Run(out Rt_EDMS.IEDMS_Solution argSolution)
		{
			using var container = ContainerHelper.Build();
			var runner = new OpenSolutionDialogRunner(container);
			var result = runner.Run();
			argSolution = runner.SelectedSolution;
			return result;
		}
	}
}
