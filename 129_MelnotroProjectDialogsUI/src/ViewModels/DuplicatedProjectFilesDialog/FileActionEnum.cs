/*
 * Action chosen for a duplicated project file: leave it, or remove it.
 */
namespace Melnotro.ProjectDialogs.UI.ViewModels.DuplicatedProjectFilesDialog;

public enum FileActionEnum
{
    DoNothing = 0,
    Remove = 1
};
