/*
 * Shows the project chooser and returns the chosen project's path, name, GUID and type through out
 * parameters; the container is built with the choose flag and is disposed when Run returns.
 */
using System.Runtime.InteropServices;
using Melnotro.ProjectDialogs.UI;
using RT_ProjectDialogs;

namespace Melnotro.ProjectDialogs.Plugin
{
	internal class ChooseProjectDialog : IChooseProjectDialog
	{
		public bool Run(string argFocusedCategory,
			out string argDocumentPath,
			out string argVCSProjectFileName,
			out string argManagedProjectGUID,
			out string argDocumentKind)
		{
			using var container = ContainerHelper.Build(true);

			var runner = new ChooseDialogRunner(container);

			var result = runner.Run(argFocusedCategory);
			if (result)
			{
				argDocumentPath = runner.SelectedProject.Path;
				argVCSProjectFileName = runner.SelectedProject.Name;
				argManagedProjectGUID = runner.SelectedProject.Guid;
				argDocumentKind = runner.SelectedProject.Type;
			}
			else
			{
				// On cancel every out value is an empty string, not null.
				argDocumentPath = string.Empty;
				argVCSProjectFileName = string.Empty;
				argManagedProjectGUID = string.Empty;
				argDocumentKind = string.Empty;
			}

			return result;
		}
	}
}
