/*
 * Declares a server dialog that is configured through settable properties and three Set methods,
 * and whose selection is read back through GetSelectedFiles. It extends IDisposable, so whoever
 * creates an instance owns disposing it. Among its properties only IsCommitAvailable is read-only.
 */
using System;
using System.Collections.Generic;
using Melnotro.VersionControl.Contracts.Interfaces.Models;
using Melnotro.VersionControl.Contracts.Models.Dialogs;
using RT_ClientServerInterface;
using RT_VCSFileNames;
using RT_VcsInterfaces;

namespace Melnotro.VersionControl.Contracts.Interfaces.Dialogs
{
    public interface IAddProjectToVcsDialog : IWpfServerDialog, IDisposable
    {
        IVcsFileNames GetSelectedFiles();
        bool IsKeepCheckedOut { get; set; }
        string Comment { get; set; }
        bool IsShowCommentSection { get; set; }
        bool IsShowCheckOutSection { get; set; }
        bool AlwaysSelectConflictedFiles { get; set; }
        bool HideProjectFilesNotInProject { get; set; }
        IReadOnlyCollection<IVcsProjectInfo> ProjectFolders { get; set; }
        string ProjectFullPath { get; set; }
        DialogType DialogType { get; set; }
        bool IsCommitAvailable { get; }
        bool IsPushAvailable { get; set; }
        bool IsSaveToServerDialog { get; set; }
        IEnumerable<string> SelectedFilesList { get; set; }
        /// <summary>
        /// SetExternalFiles, SetDuplicatedProjectFiles and
        /// SetExternalRepoStructureWarningVisibility only take input, and the interface offers no
        /// getter for any of them.
        /// </summary>
        void SetExternalFiles(IExternalFiles externalFiles);
        void SetDuplicatedProjectFiles(IEnumerable<string> duplicatedProjectFiles);
        void SetExternalRepoStructureWarningVisibility(bool isVisible);
    }
}
