/*
 * View-model contract for a disposable dialog whose DialogType selects Add, Commit or Update. It
 * exposes comment and keep-checked-out inputs, switches for section visibility and file selection,
 * the project list with the current project path, and flags for commit, tasks and push. Callers
 * pass in external files, duplicated project files and a warning-visibility switch, then read back
 * the selected files.
 */
using System;
using System.Collections.Generic;

using Melnotro.Dxp.Classes.Wpf;
using Melnotro.VersionControl.Contracts.Models.Dialogs;
using Melnotro.VersionControl.Contracts.Interfaces.Models;

using RT_ClientServerInterface;

using RT_VCSFileNames;

namespace Melnotro.VersionControl.Contracts.Interfaces.ViewModels
{
    public interface IAddProjectToVcsViewModel : IDialogViewModel, IDisposable
    {
        IVcsFileNames GetSelectedFiles();

        bool IsKeepCheckedOut { get; set; }

        string Comment { get; set; }

        bool IsShowCommentSection { get; set; }

        bool IsShowCheckOutSection { get; set; }

        bool AlwaysSelectConflictedFiles { get; set; }

        bool HideProjectFilesNotInProject { get; set; }

        IReadOnlyCollection<IVcsProjectInfo> Projects { get; set; }

        string ProjectFullPath { get; set; }

        DialogType DialogType { get; set; }

        bool IsCommitAvailable { get; }

        bool IsTasksSupported { get; }

        bool IsPushAvailable { get; set; }

        IEnumerable<string> SelectedFilesList { get; set; }

        bool IsSaveToServerDialog { get; set; }

        void SetExternalFiles(IExternalFiles externalFiles);

        void SetDuplicatedProjectFiles(IEnumerable<string> duplicatedProjectFiles);

        void SetExternalRepoStructureWarningVisibility(bool isVisible);
    }
}
