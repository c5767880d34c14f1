/*
 * Declares the command layer of version control: read-only handlers for project, document,
 * directory and SvnDbLib work, a settable storage manager proxy, project setup calls, state
 * queries and command executions. Each Get...CommandState query returns an ICommandState and has
 * an Execute...Command member with the same stem. GetVersionControlState and ExecuteVcsCommand
 * instead take one IVcsCommandData. Adding a member here obliges every implementer to add it too.
 */
using System.Text;
using Melnotro.VersionControl.Contracts.Models.Cache;
using RT_ClientServerInterface;
using RT_VCSFileNames;
using RT_VcsInterfaces;

namespace Melnotro.VersionControl.Contracts.Interfaces
{
    public interface IVcsCommandService
    {
        #region support handlers

        IVcsProjectCommandHandler ProjectCommandHandler { get; }
        IVcsDocumentCommandHandler DocumentCommandHandler { get; }
        IVcsDirectoryCommandHandler DirectoryCommandHandler { get; }
        IVcsSvnDbLibCommandHandler SvnDbLibCommandHandler { get; }
        /// <summary>
        /// StorageManagerCommandProxy is the only handler property with a setter, so it can be
        /// replaced after the service exists.
        /// </summary>
        IStorageManagerCommandProxy StorageManagerCommandProxy { get; set; }

        #endregion

        #region API

        /// <summary>
        /// CreateProject and OpenProject have the same signatures as on IVcsProjectCommandHandler,
        /// which ProjectCommandHandler exposes, and CommitProject further down matches that
        /// handler's CommitProject.
        /// </summary>
        IVcsProject CreateProject(IVcsProvider provider, IDXPProject project);
        void OpenProject(IVcsProject project, string projectFullPath, bool isInitialOpen);
        void ReinitializeProjectCommands();
        bool WarnIfAES_SVN(IVcsProject vcsProject, bool allowDontShowThisAgain);
        void EnableAES_SVNWarning(bool enable);

        #endregion

        #region queries

        ICommandState GetVersionControlState(IVcsCommandData commandData);
        ICommandState GetCheckOutCommandState();
        ICommandState GetOpenCommandState();
        ICommandState GetDeleteCommandState();
        ICommandState GetRenameCommandState();
        ICommandState GetCopyCommandState();
        ICommandState GetPasteCommandState();
        ICommandState GetDeleteFolderCommandState();
        ICommandState GetRenameFolderCommandState();
        /// <summary>
        /// CompareHistory, Refresh and CompareRevisions pass a StringBuilder to both the query and
        /// the execution; ExecuteOpenCommand takes one, although GetOpenCommandState does not.
        /// </summary>
        ICommandState GetCompareHistoryCommandState(StringBuilder args);
        ICommandState GetShowExplorerCommandState();
        ICommandState GetShowHistoryCommandState();
        ICommandState GetRefreshCommandState(StringBuilder args);
        ICommandState GetNewFolderCommandState();
        ICommandState GetLocalRevertCommandState();
        ICommandState GetShowAutobackupsCommandState();
        ICommandState GetToggleExplorerViewCommandState();
        ICommandState GetLabelVersionCommandState();
        ICommandState GetDeleteVersionCommandState();
        ICommandState GetOpenVersionCommandState();
        ICommandState GetCompareRevisionsCommandState(StringBuilder args);
        ICommandState GetOpenRevisionCommandState();
        ICommandState GetPurgeHistoryCommandState();
        ICommandState GetHideNotInProjectCommandState();
        ICommandState GetCompareFilesCommandState();

        #endregion

        #region commands

        void ExecuteCheckOutCommand();
        void ExecuteOpenCommand(StringBuilder args);
        void ExecuteDeleteCommand();
        void ExecuteRenameCommand();
        void ExecuteCopyCommand();
        void ExecutePasteCommand();
        void ExecuteDeleteFolderCommand();
        void ExecuteRenameFolderCommand();
        void ExecuteCompareHistoryCommand(StringBuilder arg);
        void ExecuteShowExplorerCommand();
        void ExecuteShowHistoryCommand();
        void ExecuteRefreshCommand(StringBuilder args);
        void ExecuteNewFolderCommand();
        void ExecuteLocalRevertCommand();
        /// <summary>
        /// ExecuteRevertToRevisionUrlCommand and ExecuteAddTagCommand are the executions with no
        /// state query of their own.
        /// </summary>
        void ExecuteRevertToRevisionUrlCommand(StringBuilder args);
        void ExecuteShowAutobackupsCommand();
        void ExecuteToggleExplorerViewCommand();
        void ExecuteLabelVersionCommand();
        void ExecuteDeleteVersionCommand();
        void ExecuteOpenVersionCommand();
        void ExecuteCompareRevisionsCommand(StringBuilder arg);
        void ExecuteOpenRevisionCommand();
        void ExecutePurgeHistoryCommand();
        void ExecuteHideNotInProjectCommand();
        void ExecuteCompareFilesCommand();
        /// <summary>
        /// ExecuteVcsCommand and CommitProject return bool; every other execution here returns
        /// nothing.
        /// </summary>
        bool ExecuteVcsCommand(IVcsCommandData commandData);
        bool CommitProject(ICommitProjectData commitData);

        void ExecuteAddTagCommand(IVcsCommandData commandData);
        #endregion
    }
}
