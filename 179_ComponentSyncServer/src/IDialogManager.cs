/*
 * Declares the dialogs that can be shown: column selection, scheduler, password entry and three
 * confirmations whose bool results carry the user's answer.
 */
using System.Collections.Generic;
using System.Security;
using Melnotro.Controls.Wpf.ColumnSettings;
using ComponentSync.Server.ViewModels;

namespace ComponentSync.Server;

public interface IDialogManager
{
    void DisplaySelectColumnsDialog(IEnumerable<ColumnVisibilityViewModel> columnVisibilityViewModels);

    void DisplaySchedulerDialog(SchedulerViewModel schedulerViewModel);

    /// <summary>
    /// The entered password comes back through the out SecureString, alongside the bool result.
    /// </summary>
    bool DisplayAccountPasswordDialog(out SecureString securePassword);

    bool DisplayChangeDestinationConfirmation();

    bool DisplayRemoveMultipleSchedulesConfirmation();

    bool DisplayRemoveIncompatibleScheduleConfirmation();
}
