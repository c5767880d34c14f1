/*
 * Opens the server-connection dialog either normally or through RunHideCustom. Each method builds
 * and disposes its own container and returns the runner's result.
 */
using Melnotro.ProjectDialogs.UI;
using RT_ProjectDialogs;

namespace Melnotro.ProjectDialogs.Plugin
{
	internal class ServerConnectionDialog : IServerConnectionDialog
	{
		public bool Run()
		{
			using var container = ContainerHelper.Build();
			var runner = new ServerConnectionDialogRunner(container);
			var result = runner.Run();
			return result;
		}

		public bool RunHideCustom()
		{
			using var container = ContainerHelper.Build();
			var runner = new ServerConnectionDialogRunner(container);
			var result = runner.RunHideCustom();
			return result;
		}
	}
}
