/*
 * Holds the text and visibility of a warning about a project's external files, and a command that
 * opens the external files dialog for the same collection. The message is built once in the
 * constructor, and visibility follows the collection passed in.
 */
using Melnotro.ProjectDialogs.UI.Properties;
using Melnotro.Controls.Wpf;
using RT_ClientServerInterface;
using System.Windows.Input;

namespace Melnotro.ProjectDialogs.UI.ViewModels.ProjectExternalFilesDialog
{
	public class ExternalFilesWarningViewModel : NotifyPropertyChangedBase
	{
		private readonly IExternalFiles externalFiles;

		public string WarningMessage { get; private set; }
		/// <summary>
		/// False for a null collection as well as an empty one.
		/// </summary>
		public bool IsVisible => externalFiles != null && externalFiles.Count() > 0;

		public ICommand OpenDialogCommand { get; }

		public ExternalFilesWarningViewModel(IExternalFiles externalFiles)
		{
			OpenDialogCommand = new SimpleCommand(OpenDialog);

			this.externalFiles = externalFiles;
			// The template gets the server type's UI name, and the property is set only here.
			WarningMessage = string.Format(Resources.ProjectExternalFilesWarningTemplate, DXP.Edms.GetServerTypeUIName());
			OnPropertyChanged(nameof(WarningMessage));
		}

		private void OpenDialog()
		{
			// If the factory or the dialog it creates is null, the command does nothing.
			EDP.GlobalVars.EDPWorkspace.DM_GetProjectDialogsFactory()?.CreateProjectExternalFilesDialog()?.Run(externalFiles, false);
		}
	}
}
