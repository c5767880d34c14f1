using System;

namespace VaultExplorer.Common.Interfaces.Services
{
    /// <summary>
    /// The explorer's messages, confirmations and folder choice, as its view models ask the user.
    /// A message with arguments is a format for them.
    /// </summary>
    public interface IUserInteractionService
    {
        void ShowErrorMessage(string message, params object[] args);

        void ShowErrorMessageWithCaption(string message, string caption);

        void ShowWarningMessage(string message, params object[] args);

        void ShowInformationMessage(string message, params object[] args);

        bool ConfirmNoYes(string message, string caption);

        bool SelectFolderSafe(string title, out string folderPath);

        /// <summary>Runs <paramref name="action"/>; a path too long for the file system is shown as an error when <paramref name="showError"/>.</summary>
        void InvokedWithoutPathTooLongException(Action action, bool showError);
    }
}
