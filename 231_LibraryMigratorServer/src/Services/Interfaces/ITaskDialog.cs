/*
 * Declares showing a task dialog with options and an icon, returning the chosen result.
 */
using DXP;

namespace LibraryMigrator.Server.Services.Interfaces;

public interface ITaskDialog
{
    TaskDialogResult Show(string title, string instruction, string[] optionList, TaskDialogIcon icon);
}
