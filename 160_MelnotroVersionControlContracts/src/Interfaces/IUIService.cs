/*
 * Declares the dialogs and prompts of version control. Prompts mostly return a bool, while the
 * data-collecting dialogs return import, commit, add-files, purge or checkout data objects.
 */
using Melnotro.VersionControl.Contracts.Models;
using Melnotro.VersionControl.Contracts.Models.Dialogs;
using RT_VCSFileNames;
using RT_VcsInterfaces;

namespace Melnotro.VersionControl.Contracts.Interfaces
{
    public interface IUIService
    {
        void RefreshStorageManagerPanel();

        VcsImportData GetImportData(string projectName, bool allowInternalVaults, bool allowAutoExternalVaults, string projectFullPath, bool isSimpleSyncProject);
        /// <summary>
        /// This GetImportData overload starts from an existing vault and path, with createNewFolder
        /// defaulting to true; the other overload takes a project name and two vault flags.
        /// </summary>
        VcsImportData GetImportData(IVcsDesignVault vault, string projectPath, bool createNewFolder = true);
        VcsCommitDocumentData GetCommitDocumentData(string comment, bool isKeepCheckOutVisible = false);
        bool GetUserConfirmation(string message);
        void ShowError(string message, string title = "Error");
        VcsAddFilesData CollectProjectFiles(string projectPath, bool isKeepCheckOutVisible,
            DialogType type, TProviderType providerType, bool hideNotInProject = false, string comment = "", bool showUI = true);
        VcsAddFilesData GetCommitProjectData(ICommitProjectData commitProjectData, bool isKeepCheckOutVisible = false);
        PurgeHistoryData GetPurgeHistoryConfirmationData();
        VcsCheckoutData CollectCheckoutData();
        void ShowLocalHistoryDialog();
        /// <summary>
        /// Here and in GetInputName the ref parameter passes the caller's current text in and may
        /// hand changed text back, separately from the bool result.
        /// </summary>
        bool GetQueryLabelConfirmation(string message, ref string newLabel);
        MultipleChoiceResult GetYesAllNoChoiceResult(string message);
        bool GetUserYesNoConfirmation(string message);
        bool GetUserYesNoConfirmationWithDetails(string question, string details);
        bool GetUserOKCancelConfirmation(string message);
        bool GetInputName(string title, string description, string okButton, string cancelButton, ref string input);
        void ShowConflictsDetectedDialog(IVcsFileNames conflictingFiles);

        /// <summary>
        /// dontShowThisAgain is an out parameter, so every implementation must assign it before
        /// returning.
        /// </summary>
        void ShowSVNRetiredDialog(bool allowDontShowItAgain, out bool dontShowThisAgain);
    }
}
