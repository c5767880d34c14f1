/*
 * Shows the operation-result dialog for the given parameters in a container built and disposed
 * within the call, and returns the runner's result.
 */
using Melnotro.ProjectDialogs.UI;
using RT_ProjectDialogs;

namespace Melnotro.ProjectDialogs.Plugin
{
	internal class OperationResultDialog : IOperationResultDialog
	{
		public bool Run(IOperationResultDialogParameters argParameters)
		{
			using var container = ContainerHelper.Build();
			var runner = new OperationResultDialogRunner(container);
			var result = runner.Run(argParameters);
			return result;
		}
	}
}
