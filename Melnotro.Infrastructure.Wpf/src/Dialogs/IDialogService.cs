using System;
using Melnotro.Infrastructure.Composition;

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

        /// <summary>As above, with the buttons given one by one.</summary>
        DialogResult ShowDialog(string title, object content, DialogButton[] buttons, DialogButton? defaultButton,
            Func<DialogResult, bool> canClose = null, Action<DialogWindow> onOpening = null, Action<DialogWindow> onClosed = null);

        /// <summary>
        /// Shows a modal window whose content is a <typeparamref name="TContent"/> built (and
        /// initialized, when a view model) in the dialog's child of <paramref name="contentContainer"/>,
        /// so it gets the dialog's IUIService; <paramref name="onOpening"/> finds it in Content.
        /// </summary>
        DialogResult ShowDialog<TContent>(string title, DialogButtons buttons, DialogButton? defaultButton,
            IDIContainer contentContainer, Action<DialogWindow> onOpening, Action<DialogWindow> onClosed = null);
    }
}
