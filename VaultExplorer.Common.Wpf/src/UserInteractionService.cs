using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Windows.Forms;
using VaultExplorer.Common.Interfaces.Services;

namespace VaultExplorer.Common.Wpf
{
    /// <summary>
    /// The explorer's user interaction through the host's dialogs (the folder through the system's
    /// folder dialog).
    /// </summary>
    [Export(typeof(IUserInteractionService))]
    public sealed class UserInteractionService : IUserInteractionService
    {
        private static string Format(string message, object[] args) =>
            args == null || args.Length == 0 ? message : string.Format(message, args);

        public void ShowErrorMessage(string message, params object[] args) => DXP.Utils.ShowError(Format(message, args));

        public void ShowErrorMessageWithCaption(string message, string caption) => DXP.Utils.ShowError(message, caption);

        public void ShowWarningMessage(string message, params object[] args) => DXP.Utils.ShowWarning(Format(message, args));

        public void ShowInformationMessage(string message, params object[] args) => DXP.Utils.ShowInfo(Format(message, args));

        public bool ConfirmNoYes(string message, string caption) => DXP.Utils.ConfirmNoYesWithCaption(caption, message);

        public bool SelectFolderSafe(string title, out string folderPath)
        {
            folderPath = null;
            try
            {
                using (var dialog = new FolderBrowserDialog { Description = title })
                {
                    if (dialog.ShowDialog() != DialogResult.OK)
                        return false;
                    folderPath = dialog.SelectedPath;
                    return true;
                }
            }
            catch (Exception ex)
            {
                ShowErrorMessage(ex.Message);
                return false;
            }
        }

        public void InvokedWithoutPathTooLongException(Action action, bool showError)
        {
            try
            {
                action();
            }
            catch (PathTooLongException ex)
            {
                if (showError)
                    ShowErrorMessage(ex.Message);
            }
        }
    }
}
