/*
 * Implements IDialogManager with modal WPF windows and the control library's message boxes, so
 * every method blocks until the user closes the dialog. The confirmations share one helper, which
 * shows a Yes/No question titled with the server name and returns true only for Yes. The password
 * dialog hands back the entered password through an out parameter.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Windows;
using ComponentSync.Server.Resources;
using ComponentSync.Server.ViewModels;
using ComponentSync.Server.Views;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.ColumnSettings;
using MessageBox = Melnotro.Controls.Wpf.MessageBox;

namespace ComponentSync.Server;

/// <summary>
/// The plug-in's dialogs, shown as WPF windows and message boxes.
/// </summary>
public class DialogManager : IDialogManager
{
    public void DisplaySelectColumnsDialog(IEnumerable<ColumnVisibilityViewModel> columnVisibilityViewModels)
    {
        // The view models are copied into a list before they are passed to the dialog.
        SelectColumns.ShowDialog(columnVisibilityViewModels.ToList(), true);
    }

    public void DisplaySchedulerDialog(SchedulerViewModel schedulerViewModel)
    {
        // The window sizes itself to the scheduler view, and its result is ignored.
        new System.Windows.Window { Title = LocalizedStrings.Scheduler_Caption, Content = new SchedulerView { DataContext = schedulerViewModel }, SizeToContent = SizeToContent.WidthAndHeight }.ShowDialog();
    }

    public bool DisplayAccountPasswordDialog(out SecureString securePassword)
    {
        var viewModel = new AccountPasswordViewModel();
        var window = new AccountPasswordWindow { DataContext = viewModel };
        // ShowDialog returns a nullable bool; only true passes the password on, so Cancel or
        // closing the window leaves null, and so does a confirmed dialog with no password, which
        // also returns false.
        securePassword = window.ShowDialog() == true ? viewModel.Password : null;
        return securePassword != null;
    }

    public bool DisplayChangeDestinationConfirmation() =>
        Confirm(LocalizedStrings.Confirmation_ChangeDestination);

    public bool DisplayRemoveMultipleSchedulesConfirmation() =>
        Confirm(LocalizedStrings.Confirmation_RemoveMultipleSchedules);

    public bool DisplayRemoveIncompatibleScheduleConfirmation() =>
        Confirm(LocalizedStrings.Confirmation_RemoveIncompatibleSchedule);

    /// <summary>
    /// Any result other than Yes counts as declined.
    /// </summary>
    private static bool Confirm(string text) =>
        MessageBox.Show(text, Constants.ServerName, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes;
}
