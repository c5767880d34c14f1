/*
 * Turns version-control workflows into dialog interactions. Most methods resolve a fresh dialog
 * from Container, set its properties from the arguments, show it, and then turn the outcome into a
 * data object, a bool or a choice result. A cancelled or unconfirmed dialog usually gives null or
 * false. Plain confirmations and errors go through the injected dialog manager instead. The
 * file-system service only derives the project name for import, and the project service only
 * supplies the root folders for the commit dialog.
 */
using Melnotro.VersionControl.Contracts.Interfaces;
using Melnotro.VersionControl.Contracts.Interfaces.Dialogs;
using Melnotro.VersionControl.Contracts.Models;
using Melnotro.VersionControl.Contracts.Models.Dialogs;
using Melnotro.VersionControl.Contracts.Interfaces.Models;
using IVcsDesignVault = RT_VcsInterfaces.IVcsDesignVault;
using ILocalHistoryDialog = Melnotro.VersionControl.Contracts.Interfaces.ILocalHistoryDialog;
using IConflictsDetectedDialog = Melnotro.VersionControl.Contracts.Interfaces.Dialogs.IConflictsDetectedDialog;
using Melnotro.VersionControl.Contracts.IoC;
using Melnotro.VersionControl.DomainServices.Properties;
using RT_VcsInterfaces;
using System.Collections.ObjectModel;
using IUIDialogManager = RT_ClientServerInterface.IUIDialogManager;

namespace Melnotro.VersionControl.DomainServices
{
    public class UIService : IUIService
    {
        /// <summary>
        /// Used only by the import overload that takes a fixed vault, to take the project name from
        /// the path.
        /// </summary>
        private readonly IFileSystemService fileSystemService;
        /// <summary>
        /// Used only by GetCommitProjectData to list the project's root folders.
        /// </summary>
        private readonly IVcsProjectService vcsProjectService;
        /// <summary>
        /// Handles the plain confirmations and errors, with no dialog resolved from Container.
        /// </summary>
        private readonly IUIDialogManager dialogManager;

        public UIService(IFileSystemService fileSystemService, IVcsProjectService vcsProjectService, IUIDialogManager dialogManager)
        {
            this.fileSystemService = fileSystemService;
            this.vcsProjectService = vcsProjectService;
            this.dialogManager = dialogManager;
        }

        /// <summary>
        /// Hides the comment section and builds a single project-folder entry from projectPath. For
        /// example, "C:\p\a.proj" gives the folder "C:\p". When showUI is false the dialog is never
        /// shown, and the result comes straight from the state set up here.
        /// </summary>
        public VcsAddFilesData CollectProjectFiles(string projectPath, bool isKeepCheckOutVisible, DialogType type,
            TProviderType providerType, bool hideNotInProject = false, string comment = "", bool showUI = true)
        {
            // The using declaration disposes the dialog when the method exits, so every value in
            // the result is read from it before the return completes.
            using var commitToVcsDialog = Container.Resolve<IAddProjectToVcsDialog>();

            commitToVcsDialog.IsShowCommentSection = false;
            commitToVcsDialog.IsShowCheckOutSection = isKeepCheckOutVisible;
            commitToVcsDialog.HideProjectFilesNotInProject = hideNotInProject;
            commitToVcsDialog.DialogType = type;
            // Push is offered only for Git providers.
            commitToVcsDialog.IsPushAvailable = providerType is TProviderType.ptGit;
            commitToVcsDialog.ProjectFullPath = projectPath;
            commitToVcsDialog.ProjectFolders = new ReadOnlyCollection<IVcsProjectInfo>(new List<IVcsProjectInfo>
            {
                new VcsProjectInfo
                {
                    ProjectFullPath = projectPath,
                    ProjectFolder = Path.GetDirectoryName(projectPath)
                }
            });
            commitToVcsDialog.Comment = comment;

            // GetValueOrDefault turns a null dialog result into false, so a dialog closed without
            // an explicit result is handled as a cancel.
            if (showUI && !commitToVcsDialog.ShowUserDialog().GetValueOrDefault())
            {
                return null;
            }

            // Push and Commit are read back from the dialog after it closes, so they reflect its
            // final state rather than the values assigned above.
            return new VcsAddFilesData(commitToVcsDialog.GetSelectedFiles(), commitToVcsDialog.Comment, commitToVcsDialog.IsKeepCheckedOut)
            {
                Push = commitToVcsDialog.IsPushAvailable,
                Commit = commitToVcsDialog.IsCommitAvailable
            };
        }

        /// <summary>
        /// Unlike CollectProjectFiles, this shows the comment section and takes the root folders
        /// from the project service. It also passes duplicated files, external files and the
        /// repo-structure warning flag through to the dialog.
        /// </summary>
        public VcsAddFilesData GetCommitProjectData(ICommitProjectData commitProjectData, bool isKeepCheckOutVisible = false)
        {
            using var commitToVcsDialog = Container.Resolve<IAddProjectToVcsDialog>();

            commitToVcsDialog.SelectedFilesList = commitProjectData.SelectedFiles;
            commitToVcsDialog.IsSaveToServerDialog = commitProjectData.SaveToServer;
            commitToVcsDialog.AlwaysSelectConflictedFiles = commitProjectData.AlwaysCommitConflictedFiles;
            commitToVcsDialog.IsShowCommentSection = true;
            commitToVcsDialog.IsShowCheckOutSection = isKeepCheckOutVisible;
            commitToVcsDialog.ProjectFullPath = commitProjectData.ProjectPath;
            commitToVcsDialog.DialogType = DialogType.Commit;
            // Both conditions must hold. For example, PushAvailable true with a non-Git provider
            // gives false.
            commitToVcsDialog.IsPushAvailable = commitProjectData.PushAvailable && commitProjectData.VcsProject.ProviderType() == TProviderType.ptGit;
            commitToVcsDialog.SetDuplicatedProjectFiles(commitProjectData.DuplicatedProjectFiles);
            commitToVcsDialog.ProjectFolders = vcsProjectService.GetProjectRootFolders(commitProjectData.ProjectPath);
            commitToVcsDialog.SetExternalFiles(commitProjectData.ExternalFiles);
            commitToVcsDialog.SetExternalRepoStructureWarningVisibility(commitProjectData.IsExternalRepoStructureWarningVisible);
            commitToVcsDialog.Comment = commitProjectData.Comment;

            if (!commitToVcsDialog.ShowUserDialog().GetValueOrDefault())
            {
                return null;
            }

            return new VcsAddFilesData(commitToVcsDialog.GetSelectedFiles(), commitToVcsDialog.Comment, commitToVcsDialog.IsKeepCheckedOut)
            {
                Push = commitToVcsDialog.IsPushAvailable,
                Commit = commitToVcsDialog.IsCommitAvailable
            };
        }

        /// <summary>
        /// Returns the dialog's PurgeData only when the dialog is confirmed, and null otherwise.
        /// </summary>
        public PurgeHistoryData GetPurgeHistoryConfirmationData()
        {
            var purgeColdDialog = Container.Resolve<IPurgeHistoryConfirmationDialog>();
            if (!purgeColdDialog.ShowUserDialog().GetValueOrDefault())
            {
                return null;
            }

            return purgeColdDialog.PurgeData;
        }

        /// <summary>
        /// Lets the user pick the vault. The filter flags limit which kinds of vault the dialog
        /// offers.
        /// </summary>
        public VcsImportData GetImportData(string projectName, bool allowInternalVaults, bool allowAutoExternalVaults, string projectFullPath, bool isSimpleSyncProject)
        {
            var importToVcsDialog = Container.Resolve<IImportToVcsDialog>();
            importToVcsDialog.ProjectName = projectName;
            importToVcsDialog.ProjectFullPath = projectFullPath;
            importToVcsDialog.IsProjectSimpleSync = isSimpleSyncProject;

            importToVcsDialog.SetDesignVaultFilter(allowInternalVaults, allowAutoExternalVaults);

            if (!importToVcsDialog.ShowUserDialog().GetValueOrDefault())
            {
                return null;
            }

            // SelectedDesignVault is null-conditional here, and ValidateAndCreateImportData returns
            // null when a dialog closed with OK has no vault selected.
            return ValidateAndCreateImportData(importToVcsDialog.SelectedDesignVault?.GetNativeRepository(), importToVcsDialog.GetSelectedPath());
        }

        /// <summary>
        /// Fixes the vault and locks it with AllowChangeVault = false, so the user can only adjust
        /// the target path.
        /// </summary>
        public VcsImportData GetImportData(IVcsDesignVault designVault, string projectPath, bool createNewFolder)
        {
            var importToVcsDialog = Container.Resolve<IImportToVcsDialog>();
            importToVcsDialog.ProjectName = fileSystemService.GetFileName(projectPath);
            importToVcsDialog.SetSelectedRepository(new RepositoryInfo(designVault));
            importToVcsDialog.AllowChangeVault = false;
            importToVcsDialog.SetSelectedPath(projectPath, createNewFolder);
            if (!importToVcsDialog.ShowUserDialog().GetValueOrDefault())
            {
                return null;
            }

            return ValidateAndCreateImportData(importToVcsDialog.SelectedDesignVault?.GetNativeRepository(), importToVcsDialog.GetSelectedPath());
        }

        /// <summary>
        /// Gives null when no vault is available. Otherwise it pairs the vault with the trimmed
        /// path, so "  proj/x " becomes "proj/x".
        /// </summary>
        private VcsImportData ValidateAndCreateImportData(IVcsDesignVault vault, string selectedPath)
        {
            if (vault == null)
            {
                return null;
            }

            var providerType = vault.GetProviderType();

            return new VcsImportData(vault, selectedPath.Trim());
        }

        /// <summary>
        /// Asks a no/yes question through the dialog manager, with the module name as the caption.
        /// </summary>
        public bool GetUserConfirmation(string message)
        {
            return dialogManager.ConfirmNoYes(message, Resource.DialogCaption_ServerModuleName);
        }

        public void ShowError(string message, string title)
        {
            dialogManager.ShowError(message, title);
        }

        /// <summary>
        /// Informational only: the dialog's result is not returned.
        /// </summary>
        public void ShowConflictsDetectedDialog(RT_VCSFileNames.IVcsFileNames conflictingFiles)
        {
            var conflictsDetectedDialog = Container.Resolve<IConflictsDetectedDialog>();
            conflictsDetectedDialog.ConflictingFilesNames = conflictingFiles;
            conflictsDetectedDialog.ShowUserDialog();
        }

        /// <summary>
        /// The out value is taken from the dialog after it closes, however it was closed.
        /// </summary>
        public void ShowSVNRetiredDialog(bool allowDontShowItAgain, out bool dontShowThisAgain)
        {
            var svnRetiredDialog = Container.Resolve<ISVNRetiredDialog>();
            svnRetiredDialog.AllowDontShowItAgain = allowDontShowItAgain;
            svnRetiredDialog.ShowUserDialog();
            dontShowThisAgain = svnRetiredDialog.DontShowThisAgain;
        }

        public void RefreshStorageManagerPanel()
        {
        }

        /// <summary>
        /// The result carries only the comment edited in the dialog.
        /// </summary>
        public VcsCommitDocumentData GetCommitDocumentData(string comment, bool isKeepCheckOutVisible = false)
        {
            var editCommentDialog = Container.Resolve<IEditCommentDialog>();
            editCommentDialog.IsKeepCheckedOutVisible = isKeepCheckOutVisible;

            if (!editCommentDialog.ShowUserDialog().GetValueOrDefault())
            {
                return null;
            }

            return new VcsCommitDocumentData(editCommentDialog.Comment);
        }

        /// <summary>
        /// Opens the dialog with Show, and nothing is returned to the caller.
        /// </summary>
        public void ShowLocalHistoryDialog()
        {
            var localHistoryDialog = Container.Resolve<ILocalHistoryDialog>();
            localHistoryDialog.Show();
        }

        /// <summary>
        /// newLabel is overwritten from the dialog even when the user cancels, and the return value
        /// tells whether it was accepted. For example, passing "v1", typing "v2" and cancelling
        /// leaves newLabel as "v2" and returns false.
        /// </summary>
        public bool GetQueryLabelConfirmation(string message, ref string newLabel)
        {
            var queryLabelDialog = Container.Resolve<IQueryLabelDialog>();
            queryLabelDialog.NewLabel = newLabel;

            var result = queryLabelDialog.ShowUserDialog().GetValueOrDefault();
            newLabel = queryLabelDialog.NewLabel;
            return result;
        }

        /// <summary>
        /// Ignores ShowUserDialog's return value and reports whichever choice the dialog recorded
        /// in Result.
        /// </summary>
        public MultipleChoiceResult GetYesAllNoChoiceResult(string message)
        {
            var yesAllNoDialog = Container.Resolve<IYesAllNoDialog>();
            yesAllNoDialog.Title = Resource.DialogCaption_ServerModuleName;
            yesAllNoDialog.Message = message;
            yesAllNoDialog.ShowUserDialog();

            return yesAllNoDialog.Result;
        }

        public VcsCheckoutData CollectCheckoutData()
        {
            var checkoutDialog = Container.Resolve<ICheckoutDialog>();
            if (!checkoutDialog.ShowUserDialog().GetValueOrDefault())
            {
                return null;
            }

            // Vault is null when no design vault was selected.
            var vault = checkoutDialog.SelectedDesignVault?.GetNativeRepository();
            var checkoutPath = checkoutDialog.GetCheckoutPath();
            var pathWithinVault = checkoutDialog.GetPathWithinVault();
            return new VcsCheckoutData
            {
                Vault = vault,
                CheckoutPath = checkoutPath.Trim(),
                PathWithinVault = pathWithinVault?.Trim()
            };
        }

        /// <summary>
        /// Asks a no/yes question through the dialog manager, with the module name as the caption.
        /// </summary>
        public bool GetUserYesNoConfirmation(string message)
        {
            return dialogManager.ConfirmNoYes(message, Resource.DialogCaption_ServerModuleName);
        }

        /// <summary>
        /// Only an explicit Yes counts as true. Every other result, including closing the dialog,
        /// gives false.
        /// </summary>
        public bool GetUserYesNoConfirmationWithDetails(string question, string details)
        {
            var yesNoDialog = Container.Resolve<IYesNoDialog>();
            yesNoDialog.Title = Resource.PleaseConfirm;
            yesNoDialog.Question = question;
            yesNoDialog.Details = details;
            yesNoDialog.ShowUserDialog();

            return yesNoDialog.Result == MultipleChoiceResult.Yes;
        }

        /// <summary>
        /// Asks an OK/Cancel question through the dialog manager, with the module name as the
        /// caption.
        /// </summary>
        public bool GetUserOKCancelConfirmation(string message)
        {
            return dialogManager.ConfirmOKCancel(message, Resource.DialogCaption_ServerModuleName);
        }

        /// <summary>
        /// Uses the same ref round-trip as GetQueryLabelConfirmation: input takes the dialog's text
        /// whether or not the result is true.
        /// </summary>
        public bool GetInputName(string title, string description, string okButton, string cancelButton, ref string input)
        {
            var inputNameDialog = Container.Resolve<IInputNameDialog>();
            inputNameDialog.Title = title;
            inputNameDialog.Description = description;
            inputNameDialog.OkButton = okButton;
            inputNameDialog.CancelButton = cancelButton;
            inputNameDialog.Input = input;
            var result = inputNameDialog.ShowUserDialog().GetValueOrDefault();
            input = inputNameDialog.Input;
            return result;
        }
    }
}
