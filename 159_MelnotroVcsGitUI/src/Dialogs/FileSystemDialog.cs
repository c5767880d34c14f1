/*
 * Shows a folder picker and returns whether the user confirmed a folder, passing the chosen path
 * out.
 */
using Melnotro.Vcs.Git.Contracts.Interfaces.Dialogs;
using Microsoft.WindowsAPICodePack.Dialogs;

namespace Melnotro.Vcs.Git.UI.Dialogs
{
    internal class FileSystemDialog : IFileSystemDialog
    {
        public bool ChooseDirectory(string title, string initialDirectory, out string chosenFolder)
        {
            using (CommonOpenFileDialog op = new CommonOpenFileDialog())
            {
                op.Title = title;
                op.IsFolderPicker = true;
                op.ShowPlacesList = true;
                op.InitialDirectory = initialDirectory;

                // Any result other than Ok gives false and a null folder, and the using block
                // disposes the dialog afterwards.
                var result = op.ShowDialog() == CommonFileDialogResult.Ok;
                chosenFolder = result ? op.FileName : null;
                return result;
            }
        }
    }
}
