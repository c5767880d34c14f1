/*
 * Folder picker: returns whether a folder was chosen and passes it out.
 */
namespace Melnotro.Vcs.Git.Contracts.Interfaces.Dialogs
{
    public interface IFileSystemDialog
    {
        bool ChooseDirectory(string title, string initialDirectory, out string chosenFolder);
    }
}
