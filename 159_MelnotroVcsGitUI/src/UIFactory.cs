/*
 * Builds and shows the Git plugin's WPF and Windows Forms dialogs and message boxes, turning what
 * the user chose into settings objects, booleans or callback invocations for the caller. Most
 * public prompts first call Utils.TerminateHosttIfTestMode with a lambda naming the prompt, so the
 * label text is built only if that call evaluates it. Views, view models and dialogs come either
 * from IoC.Container or from direct construction, and two private helpers pre-fill the
 * vault-settings and credential dialogs before they are shown. The three task-dialog prompts share
 * TaskDialogOptions and TaskDialog_Show and interpret the numeric result themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Melnotro.Vcs.Git.Contracts;
using Melnotro.Vcs.Git.Contracts.Interfaces;
using Melnotro.Vcs.Git.Contracts.Interfaces.Dialogs;
using Melnotro.Vcs.Git.Contracts.Interfaces.ViewModels;
using Melnotro.Vcs.Git.Contracts.Interfaces.Views;
using Melnotro.Vcs.Git.Contracts.Models;
using Melnotro.Vcs.Git.InversionOfControl;
using Melnotro.Vcs.Git.UI.Dialogs;
using Melnotro.Vcs.Git.UI.ViewModels;
using Melnotro.Vcs.Git.UI.Views;
using Melnotro.Controls.Wpf;
using Melnotro.Vcs.Common.Classes;
using RT_VCSFileNames;
using DXP;
using FileDialogs = Melnotro.Controls.Wpf.FileDialogs.FolderChooserDialog;
using MessageBox = Melnotro.Controls.Wpf.MessageBox;
using TaskDialogIcon = DXP.TaskDialogIcon;
using TaskDialogResult = DXP.TaskDialogResult;

namespace Melnotro.Vcs.Git.UI
{
    public class UIFactory : IUIFactory
    {
        public RepositorySettings CreateGitRepositoryDialog(IVcsFileNames existingVaultsNames, IGitDesignVault existingGitVault = null)
        {
            Utils.TerminateHosttIfTestMode(() => nameof(CreateGitRepositoryDialog));

            // Create the dialog
            var vm = IoC.Container.Resolve<ICreateRepositoryViewModel>();
            // With no existing vault the name starts as null for the user to fill in.
            vm.VaultName = existingGitVault?.Name;
            
            var dialog = new CreateRepositoryDialog(new CreateRepositoryView(), vm);
            
            // Any result other than acceptance yields null, so callers must treat null as
            // cancelled.
            if (!dialog.ShowDialog())
            {
                return null;
            }

            // The one selected folder is used as both the repository location and the default
            // working copy.
            return new RepositorySettings
            {
                VaultName = vm.VaultName,
                RepositoryLocation = vm.SelectedRepositoryFolder,
                DefaultWorkingCopy = vm.SelectedRepositoryFolder
            };
        }

        public bool ConfirmYesNo(string message)
        {
            Utils.TerminateHosttIfTestMode(() => $"{nameof(ConfirmYesNo)}: {message}");
            // Only a Yes answer returns true; every other result gives false. The caption is
            // empty.
            return MessageBox.Show(message, string.Empty, MessageBoxButton.YesNo,
                       MessageBoxImage.Question) == MessageBoxResult.Yes;
        }

        public OptionsForm CreateOptionsForm()
        {
            var form = new WpfOptionsForm();
            // SetView makes the control the ElementHost child, so the Windows Forms options form
            // displays the WPF GitOptionsControl.
            form.SetView(new GitOptionsControl());
            return form;
        }

        public IProgressDialog CreateBackgroundProgressDialog()
        {
            var viewModel = new ProgressMonitorViewModel();
            // The view is passed as a factory lambda, so no view is constructed here, unlike
            // CreateProgressDialog; when the lambda runs, its view shares the dialog's view model.
            return new BackgroundProgressDialog(() => new ProgressMonitorView(viewModel), viewModel);
        }

        public IProgressDialog CreateProgressDialog()
        {
            var viewModel = new ProgressMonitorViewModel();
            // The view is built at once around the same view model instance that the dialog
            // receives.
            return new ProgressDialog(new ProgressMonitorView(viewModel), viewModel);
        }

        public VaultSettings ShowVaultSettings(IVcsFileNames existingVaultsNames, IGitDesignVault existingGitVault = null)
        {
            Utils.TerminateHosttIfTestMode(() => nameof(ShowVaultSettings));

            // Each field of an existing vault pre-fills the dialog; with no vault every value
            // passes as null and the helper skips auth setup.
            var dialog = CreateVaultSettingsDialog(existingVaultsNames,
                existingGitVault?.Name,
                existingGitVault?.RepositoryAddress,
                existingGitVault?.DefaultWorkingCopy,
                existingGitVault?.Auth);

            // Cancelling yields null; otherwise Auth holds the selected method, and both SSH and
            // basic settings are read back whichever method was chosen.
            if (!dialog.ShowDialog())
                return null;

            var vaultSettings = new VaultSettings
            {
                Name = dialog.VaultName,
                RemotePath = dialog.RemotePath,
                Auth = dialog.AuthMethod,
                WorkingCopyPath = dialog.WorkingCopyPath,
                SshAuth = dialog.GetSshAuthSettings(),
                BasicAuth = dialog.GetBasicAuthSettings()
            };

            return vaultSettings;
        }

        public bool ShowFolderBrowserDialog(ref string selectedFolder)
        {
            Utils.TerminateHosttIfTestMode(() => nameof(ShowFolderBrowserDialog));
            // selectedFolder is both the starting folder and the out target, so the caller's
            // variable is overwritten by whatever FolderChooserDialog.Show writes, even when it
            // returns false.
            return FileDialogs.Show(Properties.Resources.Git_BrowseForFolderDescription, selectedFolder, out selectedFolder);
        }

        public string ShowFileBrowserDialog(string selectedFile)
        {
            Utils.TerminateHosttIfTestMode(() => nameof(ShowFileBrowserDialog));
            // The using declaration disposes the dialog when the method returns; CheckFileExists
            // and CheckPathExists limit the result to an existing file.
            using var fileDialog = new OpenFileDialog
            {
                FileName = selectedFile,
                CheckFileExists = true,
                CheckPathExists = true,
                Multiselect = false,
            };
            // Any result other than OK returns null instead of the pre-filled name.
            return fileDialog.ShowDialog() == DialogResult.OK ? fileDialog.FileName : null;
        }

        public void ShowError(string message, string title = null)
        {
            // A null title appears as Error in the label but as an empty caption in the box
            // itself.
            Utils.TerminateHosttIfTestMode(() => $"{title ?? "Error"}: {message}");
            // The box is shown through MainThreadHelper.Invoke, whereas ShowMessage and
            // ShowWarning call MessageBox directly.
            MainThreadHelper.Invoke(
                () => MessageBox.Show(message, title ?? string.Empty, MessageBoxButton.OK, MessageBoxImage.Error));
        }

        public AuthSettings GetAuthSettingsFromUser(string remoteAddress, AuthSettings existingSettings, string workingCopyPath)
        {
            Utils.TerminateHosttIfTestMode(() => nameof(GetAuthSettingsFromUser));
            // The whole dialog round trip runs inside MainThreadHelper.Invoke, and its
            // AuthSettings, or null, is returned from it.
            return MainThreadHelper.Invoke(() =>
            {
                // No vault names or name are supplied, and address and working copy are locked
                // below, so only authentication can be edited.
                var dialog = CreateVaultSettingsDialog(null, null, remoteAddress, workingCopyPath, existingSettings);

                dialog.IsNameEnabled = false;
                dialog.AllowChangeRepositoryAddress = false;
                dialog.AllowChangeWorkingCopyPath = false;
                if (!dialog.ShowDialog())
                    return null;

                // The method plus both basic and SSH settings are returned, whichever method was
                // picked.
                return new AuthSettings
                {
                    Method = dialog.AuthMethod,
                    BasicSettings = dialog.GetBasicAuthSettings(),
                    SshSettings = dialog.GetSshAuthSettings()
                };
            });
        }

        public AuthSettings AskNewCredentials(string serverName, string remoteAddress, AuthSettings existingSettings)
        {
            Utils.TerminateHosttIfTestMode(() => nameof(AskNewCredentials));
            // Runs inside MainThreadHelper.Invoke, as GetAuthSettingsFromUser does.
            return MainThreadHelper.Invoke(() =>
            {
                var dialog = CreateAskCredentialsDialog(serverName, remoteAddress, existingSettings);

                if (!dialog.ShowDialog())
                    return null;

                // Unlike GetAuthSettingsFromUser, only basic settings are read back; SshSettings
                // stays unset.
                return new AuthSettings
                {
                    Method = dialog.AuthMethod,
                    BasicSettings = dialog.GetBasicAuthSettings()
                };
            });
        }

        public void ShowMessage(string message)
        {
            Utils.TerminateHosttIfTestMode(() => message);
            MessageBox.Show(message, string.Empty, MessageBoxButton.OK, MessageBoxImage.Information);
        }

        public void ShowWarning(string message)
        {
            Utils.TerminateHosttIfTestMode(() => $"Warning: {message}");
            MessageBox.Show(message, string.Empty, MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        public IEnumerable<ConflictData> GetConflictStrategyByUser(IEnumerable<ConflictData> conflictedFiles)
        {
            Utils.TerminateHosttIfTestMode(() => nameof(GetConflictStrategyByUser));
            // Bootstrapper registers IMergeDialog as transient; the result of ShowDialog on the
            // given conflicts is returned unchanged.
            var dialog = IoC.Container.Resolve<IMergeDialog>();
            return dialog.ShowDialog(conflictedFiles);
        }

        public bool AskConflictResolveByUser(int conflicts)
        {
            // The conflict count and a newline are formatted into Git_ConflictedContent; there are
            // two command buttons, and cancellation is disallowed.
            var config = new TaskDialogOptions
            {
                Title = Properties.Resources.Git_ProjectConflicts,
                MainInstruction = string.Format(Properties.Resources.Git_ConflictedContent, conflicts, Environment.NewLine),
                MainIcon = TaskDialogIcon.Warning,
                VerificationByDefault = false,
                CommandButtons = new[]
                {
                    Properties.Resources.Git_ConflictedStartResolve,
                    Properties.Resources.UIFactory_GetPushAdditialAction_Cancel
                },
                DefaultButtonIndex = 0,
                AllowDialogCancellation = false
            };
            
            var taskResult = TaskDialog_Show(config);

            // Returns true only when the dialog result equals 2; every other result gives false.
            return taskResult == (TaskDialogResult)2;
        }

        public bool GetPushAdditialAction()
        {
            // Same shape as AskConflictResolveByUser, but with an error icon and the
            // push-rejection resource strings.
            var config = new TaskDialogOptions
            {
                Title = Properties.Resources.UIFactory_GetPushAdditialAction_Push_was_rejected,
                MainInstruction = Properties.Resources.UIFactory_GetPushAdditialAction_Pull_latest_changes_from_remote_repository,
                MainIcon = TaskDialogIcon.Error,
                VerificationByDefault = false,
                CommandButtons = new[]
                {
                    Properties.Resources.UIFactory_GetPushAdditialAction_Update_Whole_Project,
                    Properties.Resources.UIFactory_GetPushAdditialAction_Cancel
                },
                DefaultButtonIndex = 0,
                AllowDialogCancellation = false,
                ExpandToFooter = false
            };

            var taskResult = TaskDialog_Show(config);

            // True only for result 2, as in AskConflictResolveByUser.
            return taskResult == (TaskDialogResult)2;
        }

        public bool AskMoreConflictResolveByUser(int count, Action useAllLocalChanges, Action useAllRemoteChanges,
            Action resolvePerFile)
        {
            // Each of the three buttons joins a title resource and a description resource with a
            // newline.
            var config = new TaskDialogOptions
            {
                Title = Properties.Resources.Git_ProjectConflicts,
                MainInstruction = string.Format(Properties.Resources.Git_MoreConflictsExists, Environment.NewLine),
                MainIcon = TaskDialogIcon.Warning,
                VerificationByDefault = false,
                CommandButtons = new[]
                {
                    Properties.Resources.Git_MoreConflictsUseLocal + "\n" + Properties.Resources.Git_MoreConflictsUseLocalDesc,
                    Properties.Resources.Git_MoreConflictsUseServer + "\n" + Properties.Resources.Git_MoreConflictsUseServerDesc,
                    Properties.Resources.Git_MoreConflictsUseAdvance + "\n" + Properties.Resources.Git_MoreConflictsUseAdvanceDesc
                },
                DefaultButtonIndex = 0,
                AllowDialogCancellation = false,
                ExpandToFooter = false
            };
            
            var taskResult = TaskDialog_Show(config);

            // Results 2, 3 and 4 each run exactly one supplied action (local, remote, per file)
            // and return true; any other result runs none and returns false. For example, result 3
            // calls only useAllRemoteChanges.
            if (taskResult == (TaskDialogResult)2)
            {
                useAllLocalChanges();
                return true;
            }

            if (taskResult == (TaskDialogResult)3)
            {
                useAllRemoteChanges();
                return true;
            }

            if (taskResult == (TaskDialogResult)4)
            {
                resolvePerFile();
                return true;
            }

            return false;
        }

        private TaskDialogResult TaskDialog_Show(TaskDialogOptions config)
        {
            // Only Title, MainInstruction, CommandButtons, MainIcon and AllowDialogCancellation
            // are forwarded, with the cancellation flag inverted. CommandButtons must be non-null
            // for ToList, and MainIcon must unbox to TaskDialogIcon; null or an unrelated type
            // makes the cast throw.
            return DXP.Utils.RunTaskDialog(config.Title,
                config.MainInstruction,
                config.CommandButtons.ToList(),
                (TaskDialogIcon)config.MainIcon,
                !config.AllowDialogCancellation);
        }

        private IVaultSettingsDialog CreateVaultSettingsDialog(IVcsFileNames existingVaultsNames,
            string name,
            string repositoryAddress,
            string workingCopyPath,
            AuthSettings authSettings)
        {
            // A fresh dialog is resolved from IoC.Container; name, address and working copy are
            // assigned even when null.
            var dialog = IoC.Container.Resolve<IVaultSettingsDialog>();
            
            dialog.VaultName = name;
            dialog.RemotePath = repositoryAddress;
            dialog.WorkingCopyPath = workingCopyPath;
            // With null auth settings the dialog keeps its own auth defaults; otherwise method,
            // SSH and basic settings are copied in.
            if (authSettings is not null)
            {
                dialog.AuthMethod = authSettings.Method;
                dialog.SetSslAuthSettings(authSettings.SshSettings);
                dialog.SetBasicAuthSettings(authSettings.BasicSettings);
            }

            return dialog;
        }

        private IUserCredentialDialog CreateAskCredentialsDialog(string serverName,
            string repositoryAddress,
            AuthSettings authSettings)
        {
            var dialog = IoC.Container.Resolve<IUserCredentialDialog>();
            
            dialog.ServerName = serverName;
            dialog.RemoteAddress = repositoryAddress;
            // The server name is shown only when the existing method is HTTPS; with null settings
            // it is hidden and the method defaults to Anonymous.
            dialog.ShowServerName = authSettings?.Method == AuthMethod.HTTPS;
            dialog.AuthMethod = authSettings?.Method ?? AuthMethod.Anonymous;
            if (authSettings?.Method == AuthMethod.Anonymous)
            {
                dialog.SetBasicAuthSettings(authSettings.BasicSettings);
            }

            return dialog;
        }

        public void ShowGitHubAuthSpecialRequirements()
        {
            Utils.TerminateHosttIfTestMode(() => System.Reflection.MethodBase.GetCurrentMethod()!.Name);

            MainThreadHelper.Invoke(() =>
            {
                // The MessageBox overload receives OpenGitHubRequirementsDocumentationPage as a
                // delegate alongside the two resource texts, all inside MainThreadHelper.Invoke.
                MessageBox.Show(
                    Properties.Resources.UIFactory_GitHubSpecialAuthRequirements,
                    Properties.Resources.UIFactory_GitHubEmploysTokenBasedAuth,
                    string.Empty,
                    OpenGitHubRequirementsDocumentationPage,
                    string.Empty, MessageBoxButton.OK, MessageBoxImage.Warning);
            });
        }

        private void OpenGitHubRequirementsDocumentationPage()
        {
            string urlToHelpPage = string.Empty;
            // Navigation happens only when a client exists, ProductInfo is non-null, the
            // URLs/GitHubRequirements entry is found and it is non-empty; a null anywhere in the
            // chain makes the ?? false skip navigation.
            if ((GlobalVars.Client?.ProductInfo()?.TryGetValue("URLs", "GitHubRequirements", out urlToHelpPage) ?? false)
                && !string.IsNullOrEmpty(urlToHelpPage))
            {
                DXP.Utils.DXPNavigateTo(urlToHelpPage);
            }
        }
    }
}
