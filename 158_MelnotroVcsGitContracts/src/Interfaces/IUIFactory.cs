/*
 * UI entry points the Git provider calls: the options form, vault and repository settings dialogs,
 * progress dialogs, file and folder pickers, confirmations and message boxes, credential prompts
 * and conflict choices. Many return the user's answer directly, as a bool, a settings object or a
 * ConflictData sequence.
 */
using DXP;
using RT_VCSFileNames;
using System;
using System.Collections.Generic;
using Melnotro.Vcs.Git.Contracts.Interfaces.Dialogs;
using Melnotro.Vcs.Git.Contracts.Interfaces.ViewModels;
using Melnotro.Vcs.Git.Contracts.Models;

namespace Melnotro.Vcs.Git.Contracts.Interfaces
{
    public interface IUIFactory
    {
        OptionsForm CreateOptionsForm();
        VaultSettings ShowVaultSettings(IVcsFileNames existingVaultsNames, IGitDesignVault existingGitVault = null);
        bool ConfirmYesNo(string message);
        IProgressDialog CreateBackgroundProgressDialog();
        IProgressDialog CreateProgressDialog();
        /// <summary>
        /// Because selectedFolder is passed by ref, the method can both read the caller's folder
        /// and replace it; the bool is the dialog's outcome.
        /// </summary>
        bool ShowFolderBrowserDialog(ref string selectedFolder);
        string ShowFileBrowserDialog(string selectedFile);
        RepositorySettings CreateGitRepositoryDialog(IVcsFileNames existingVaultsNames, IGitDesignVault existingGitVault = null);
        void ShowError(string message, string title = null);
        AuthSettings GetAuthSettingsFromUser(string remoteAddress, AuthSettings existingSettings, string workingCopyPath);
        AuthSettings AskNewCredentials(string serverName, string remoteAddress, AuthSettings existingSettings);
        void ShowMessage(string message);
        void ShowWarning(string message);
        IEnumerable<ConflictData> GetConflictStrategyByUser(IEnumerable<ConflictData> conflictedFiles);
        bool AskConflictResolveByUser(int numberConflicts);
        bool GetPushAdditialAction();
        /// <summary>
        /// Receives three Action callbacks, named for all-local, all-remote and per-file
        /// resolution, so the choice can be acted on inside the call.
        /// </summary>
        bool AskMoreConflictResolveByUser(int count, Action useAllLocalChanges, Action useAllRemoteChanges,
            Action resolvePerFile);
        void ShowGitHubAuthSpecialRequirements();
    }
}
