/*
 * Shows a platform task dialog captioned "Library Importer" with the given title, instruction,
 * options and icon, and no common buttons.
 */
using DXP;
using LibraryMigrator.Server.Services.Interfaces;
using System.Linq;

namespace LibraryMigrator.Server.Dialogs;

internal class TaskDialog : ITaskDialog
{
    public TaskDialogResult Show(string title, string instruction, string[] optionList, TaskDialogIcon icon)
    {
        return DXP.Utils.RunTaskDialog("Library Importer", title, instruction, optionList.ToList(), icon,
            TaskDialogCommonButtons.None, null);
    }
}
