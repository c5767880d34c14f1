/*
 * Describes one external file for a list view. The constructor splits the path into folder, file
 * name and the name of the file that uses it, and binds a command that shows the file in Explorer
 * or opens its folder.
 */
using System;
using Melnotro.Controls.Wpf;
using System.Windows.Input;

namespace Melnotro.ProjectDialogs.UI.ViewModels.ProjectExternalFilesDialog
{
	public class ExternalFileInfoViewModel : NotifyPropertyChangedBase
	{
		private string fullFilePath;

		public string FolderPath { get; }
		public string FileName { get; }
		public string UsedIn { get; }

		public ICommand OpenFolderCommand { get; }

		public ExternalFileInfoViewModel(string filePath, string usedIn)
		{
			fullFilePath = filePath;
			FolderPath = System.IO.Path.GetDirectoryName(filePath);
			// A backslash is prepended to the name, so "C:\a\b.txt" gives FolderPath "C:\a" and
			// FileName "\b.txt".
			FileName = "\\" + System.IO.Path.GetFileName(filePath);
			// Only the file name of the user is kept, without its folder.
			UsedIn = System.IO.Path.GetFileName(usedIn);

			OpenFolderCommand = new SimpleCommand(OpenFolder);
		}

		private void OpenFolder()
		{
			if (!String.IsNullOrEmpty(fullFilePath))
			{
				// When the file exists, Explorer opens with it selected; when only its folder
				// exists, the folder opens; otherwise nothing happens.
				if (System.IO.File.Exists(fullFilePath))
				{
					var arg = $"/select, \"{fullFilePath}\"";
					Dxp.Classes.Utils.ProcessHelper.SafeStartProcess("explorer.exe", arg);
				}
				else if (System.IO.Directory.Exists(FolderPath))
				{
					Dxp.Classes.Utils.ProcessHelper.SafeStartProcess(FolderPath);
				}
			}
		}
	}
}
