using System;

namespace Melnotro.Infrastructure.Wpf.Dialogs
{
    public interface IDialogService
    {
        DialogResult ShowConfirmation(string message, DialogButtons buttons, DialogButton defaultButton);

        DialogResult ShowConfirmation(string message, DialogButton[] buttons, DialogButton defaultButton);

        /// <summary>
        /// Shows a modal window titled <paramref name="title"/> with <paramref name="content"/> and the
        /// given buttons. <paramref name="onOpening"/> runs before the window shows (it may set the
        /// content), <paramref name="onClosed"/> after it closed.
        /// </summary>
        DialogResult ShowDialog(string title, object content, DialogButtons buttons, DialogButton? defaultButton,
            Func<DialogResult, bool> canClose, Action<DialogWindow> onOpening, Action<DialogWindow> onClosed = null);
    }
}
