/*
 * Document-level version-control commands for the design workspace: add, check-in, commit, revert,
 * restore, delete, conflict resolution, head comparison and cloud tagging. Most commands share one
 * shape. They return early on a null project or a failed check, ask the user through UIService,
 * and call the VCS project. They then refresh the affected files and send a notification carrying
 * the project's managed GUID. Conflict commands first install an IVCSResolveConflictCallback on
 * projects that support one, so the project consults that resolver while it resolves. Some helper
 * services are resolved lazily from the container on first use.
 */
using Melnotro.VersionControl.Contracts.Interfaces;
using Melnotro.VersionControl.Contracts.Interfaces.Background;
using Melnotro.VersionControl.Contracts.Interfaces.Notification;
using Melnotro.VersionControl.Contracts.Models;
using Melnotro.VersionControl.Contracts.Models.Helpers;
using Melnotro.VersionControl.InversionOfControl;
using System;
using System.ServiceModel;
using System.Threading.Tasks;
using RT_ClientServerInterface;
using RT_VCSFileNames;
using RT_VcsInterfaces;
using Container = Melnotro.VersionControl.Contracts.IoC.Container;
using DXP;

namespace Melnotro.VersionControl.DomainServices.CommandHandlers;

public class VcsDocumentCommandHandler : VcsCommandHandlerBase, IVcsDocumentCommandHandler
    {
        /// <summary>
        /// Parameter sent, set to true, with the project-history command after a tag is added.
        /// </summary>
        private const string ForceRefreshParamName = "ForceRefresh";

        private readonly ISvnDbLibService svnDblibService;
        private readonly IVcsProjectService vcsProjectService;
        private readonly IVcsFileService vcsFileService;

        /// <summary>
        /// Set by the constructor, and also filled lazily by HistoryComparerService if it is still
        /// null when that property is read.
        /// </summary>
        private IHistoryComparerService historyComparerService;
        /// <summary>
        /// Only ever filled through the lazy RevisionService property.
        /// </summary>
        private IRevisionsHistoryService revisionService;

        private IParameterParser parameterParser;

        /// <summary>
        /// Resolved from the container on first access and cached in the field for later calls.
        /// </summary>
        private IParameterParser ParameterParser => parameterParser ??= Container.Resolve<IParameterParser>();

        public VcsDocumentCommandHandler(ISvnDbLibService svnDblibService, IUIService uiService, IFileSystemService fileSystemService, IClient client, 
            INotificationService notificationService, IVcsBackgroundService backgroundService,
            IVcsProjectService vcsProjectService, IVcsFileService vcsFileService, IHistoryComparerService historyComparerService)
            : base(backgroundService, notificationService, client, uiService, fileSystemService)
        {
            this.svnDblibService = svnDblibService;
            this.vcsProjectService = vcsProjectService;
            this.vcsFileService = vcsFileService;
            this.historyComparerService = historyComparerService;
        }

        public void Add(IVcsProject project, IVcsFileNames documents, string comment, bool keep = false)
        {
            if (project == null)
            {
                return;
            }

            // For SVN projects only the first path is checked. If it is an SVN DB-lib path, the
            // project is loaded from that file before the add. An empty list skips this step.
            if (project.ProviderType() == TProviderType.ptSVN && documents.GetCount() > 0)
            {
                var firstPath = documents.GetItems(0);
                if (svnDblibService.IsSvnDblibPath(firstPath))
                {
                    project.LoadFromFile(firstPath);
                }
            }

            project.Add(documents, string.Empty, new TAddedFileCallBackMethod(IntPtr.Zero, IntPtr.Zero), default);
            // Refresh runs after the add so the new files show their status at once.
            Refresh(project, documents);
        }

        public IVcsRevisions BackgroundGetRevisions(IVcsProject project, string document)
        {
            return BackgroundService.BackgroundGetRevisions(project, document);
        }

        public void CheckIn(IVcsProject project, IVcsFileNames documents, string comment, bool keep = true)
        {
            if (project == null)
            {
                return;
            }

            // The check-in comment comes from the commit dialog data. A null result ends the
            // command before anything is checked in.
            var data = UIService.GetCommitDocumentData(string.Empty);
            if (data == null)
            {
                return;
            }

            // keep chooses CheckInKeep over CheckIn, and it defaults to true.
            if (keep)
            {
                project.CheckInKeep(documents, data.Comment);
            }
            else
            {
                project.CheckIn(documents, data.Comment);
            }

            Refresh(project, documents);
            // The null-conditional yields a null GUID when the VCS project has no underlying
            // project.
            SendNotification(TVCSNotifyCommand.vcsNCAfterCommit, documents, project.GetProject()?.DM_ManagedProjectGUID());
        }

        public void Commit(IVcsProject project, IVcsFileNames documents)
        {
            if (project == null)
            {
                return;
            }

            // The guards run in this order: AES SVN warning, editor license, write access,
            // repository validation, then the commit dialog. Any failing guard ends the command
            // before anything is committed.
            if (VcsManager.WarnIfAES_SVN(project, false))
            {
                return;
            }

            if (!CheckUsingEditorLicense())
            {
                return;
            }

            if (!CheckWriteAccessRights(project))
            {
                return;
            }

            if (!vcsFileService.ValidateProjectRepository(project, project.GetProject().DM_ProjectFullPath(), false))
            {
                return;
            }

            var data = UIService.GetCommitDocumentData(string.Empty, false);
            if (data == null)
            {
                return;
            }

            // The after-commit notification is only sent when Commit returns zero; the refresh
            // runs regardless so failed files show their real status.
            var errorCode = project.Commit(documents, data.Comment);
            Refresh(project, documents);
            if (errorCode == 0)
            {
                SendNotification(TVCSNotifyCommand.vcsNCAfterCommit, documents, project.GetProject()?.DM_ManagedProjectGUID());
            }
        }

        public void CommitAndPush(IVcsProject project, IVcsFileNames documents)
        {
            if (project == null)
            {
                return;
            }
                
            // Unlike Commit, no AES SVN warning check runs here. The remaining guards are the same
            // and run in the same order.
            if (!CheckUsingEditorLicense())
            {
                return;
            }

            if (!CheckWriteAccessRights(project))
            {
                return;
            }

            if (!vcsFileService.ValidateProjectRepository(project, project.GetProject().DM_ProjectFullPath(), false))
            {
                return;
            }

            var data = UIService.GetCommitDocumentData(string.Empty, false);
            if (data == null)
            {
                return;
            }

            var errorCode = project.Commit(documents, data.Comment);
            Refresh(project, documents);
            // A zero commit result triggers the notification and then a push. The push happens
            // only for Git projects, because the as-cast yields null for other providers.
            if (errorCode == 0)
            {
                SendNotification(TVCSNotifyCommand.vcsNCAfterCommit, documents, project.GetProject()?.DM_ManagedProjectGUID());
                   (project as IGitVcsProject)?.Push();
            }
        }


        public async Task AddTag(IVcsProject vcsProject, bool needSaveToServer)
        {
            // Only cloud VCS projects that implement IVcsProject3 and whose design vault reports
            // an internal repository can be tagged. Anything else returns at once, including a
            // null vault, since null never equals Internal.
            if (vcsProject is not IVcsProject3 vcsProject3 || vcsProject.ProviderType() != TProviderType.ptCloudVCS
                || vcsProject.DesignVault()?.GetRepositoryType() != TRepositoryType.TRepositoryType_Internal)
            {
                return;
            }

            // When saving is requested, the workspace manager is asked to save the managed object
            // and writes its outcome into the Result parameter. A missing or false Result stops
            // the tagging, because the lookup defaults to false.
            if (needSaveToServer)
            {
                var pl = new ParameterList();
                pl.AddParameter("Result", false, true);
                var plStr = pl.ToString();
                Utils.MessageRouterSendCommandToModule("WorkspaceManager:SaveManagedObject", ref plStr);

                var result = new ParameterList(plStr);
                if (!result.GetParameterValueDef("Result", false))
                {
                    return;
                }
            }

            // get T4Studio service
            var serverMngr = Edms.GetDxpServerManager();
            // Tagging needs a connected server, a discovery service and a non-empty project
            // history service URL. Each missing piece ends the command without a message.
            if (serverMngr == null || !serverMngr.IsConnected())
            {
                return;
            }
            var discoveryService = serverMngr.GetDiscoveryService();
            if (discoveryService == null)
            {
                return;
            }
            var projectHistoryServiceUrl = discoveryService.GetServiceURL("PROJECTHISTORYSERVICE");
            if (string.IsNullOrEmpty(projectHistoryServiceUrl))
            {
                return;
            }
            var projectHistoryClient = Melnotro.Sdk.DxpAppServer.ProjectHistoryClient.CreateClient(projectHistoryServiceUrl);
            var sessionId = serverMngr.GetSessionID();
            var projectGuid = vcsProject.GetProject().DM_ManagedProjectGUID();

            // Only item 0 of the local revisions for the working copy root is tagged. A null or
            // empty list ends the command.
            var localRevisions = vcsProject3.GetLocalRevisions(vcsProject.GetWorkingCopyRoot());
            if (localRevisions == null || localRevisions.GetCount() == 0)
            {
                return;
            }

            var localInfo = localRevisions.GetItems(0);
            // The tag name is asked from the user. A cancelled dialog or an empty name stops here
            // without contacting the server.
            if (!GetAddTag(localInfo, out var tagName)
                || string.IsNullOrEmpty(tagName))
            {
                return;
            }

            var t4StudioLocalInfo = new Melnotro.Sdk.DxpAppServer.Contracts.ProjectHistory.DTO.Tags.AddVcsTagItem
            {
                VcsVersion = localInfo.GetRevision(),
                Name = tagName
            };

            // A service fault is shown as an error and also skips the history view refresh below.
            // Other exception types are not caught here.
            try
            {
                await projectHistoryClient.AddTag(sessionId, projectGuid, t4StudioLocalInfo);
            }
            catch (FaultException ex)
            {
                UIService.ShowError(ex.Message, "Error");
                return;
            }
            
            // After a successful tag, the project history view is opened with ForceRefresh set so
            // it shows the new tag.
            var pl1 = new ParameterList();
            pl1.AddParameter(ForceRefreshParamName, true, true);
            var paramsStr = pl1.ToString();
            Utils.RunCommand("ProjectHistory:ShowProjectHistory", paramsStr);
        }

        private bool GetAddTag(IVcsRevisionInfo vcsRevisionInfo, out string name)
        {
            name = string.Empty;
            var headline = DomainServices.Properties.Resource.CreateTag;
            var button1text = DomainServices.Properties.Resource.Create;
            var button2text = DomainServices.Properties.Resource.Cancel;

            // The revision time is an OLE Automation date. It is shown as an abbreviated month and
            // a two-digit day, then a zero-padded 12-hour time with an AM/PM marker, all in the
            // current culture.
            var sourceDate = DateTime.FromOADate(vcsRevisionInfo.GetDateTime());
            var sourceDateAsFormatedString = sourceDate.ToString("MMM dd") + ", " + sourceDate.ToString("hh:mm tt");
            var desc = string.Format(DomainServices.Properties.Resource.AddTagDescriptionTemplate, sourceDateAsFormatedString, vcsRevisionInfo.GetUserName());
            var tagName = string.Empty;
            // GetInputName fills tagName by reference. name is copied only when the dialog returns
            // true, so on cancel it stays the empty string set above.
            var result = UIService.GetInputName(headline, desc, button1text, button2text, ref tagName);
            if (result)
            {
                name = tagName;
            }

            return result;
        }

        public void CompareWithHead(IVcsProject project, string fullPath, bool usePCBCopperDifference)
        {
            // Item 0 of the revision list is treated as the head revision. A null or empty list
            // means no comparison runs.
            var revisions = GetRevisions(project, fullPath);
            if (revisions != null && revisions.GetCount() > 0)
            {
                var headRevision = revisions.GetItems(0);
                // The history comparer supplies a file name for the head revision. The working
                // file is then compared against that revision copy, with the PCB copper-difference
                // flag passed through.
                var newVcsFileName = historyComparerService.GetRevisionFileName(project, headRevision.GetRevision(), fullPath);
                HistoryComparerService.CompareDocument(fullPath, fullPath, newVcsFileName, false, false, usePCBCopperDifference);
            }
        }

        public void Delete(IVcsProject vcsProject, IVcsFileNames fileNames)
        {
            // The notification and the refresh use the list that DeleteFiles returns rather than
            // the list passed in. The notification carries an empty project GUID.
            var existingFileNames = vcsFileService.DeleteFiles(fileNames);
            SendNotification(TVCSNotifyCommand.vcsNCDelete, existingFileNames, "");
            Refresh(vcsProject, existingFileNames);
        }

        public void Differences(IVcsProject vcsProject, string document)
        {
            // A null project makes this a no-op, as it does for History and Properties.
            vcsProject?.Diff(document);
        }

        public IVcsRevisions GetRevisions(IVcsProject project, string document)
        {
            return BackgroundService.GetRevisions(project, document);
        }

        public void History(IVcsProject vcsProject, IVcsFileNames documents)
        {
            vcsProject?.History(documents);
        }

        public void Move(string fullPath, string newFullPath)
        {
            vcsProjectService.MoveFile(fullPath, newFullPath);
        }

        public void Properties(IVcsProject vcsProject, string document)
        {
            vcsProject?.Properties(document);
        }

        public void Remove(IVcsProject project, IVcsFileNames documents)
        {
            if (project == null)
            {
                return;
            }

            // Removal happens only when the base class allows the remove command, but Refresh runs
            // either way.
            if (CanExecuteCommand(project, TVcsCommand.vcsCommandRemove))
            {
                project.Remove(documents, string.Empty);
            }

            Refresh(project, documents);
        }

        public void Resolve(IVcsProject vcsProject, IVcsFileNames fileNames)
        {
            if (vcsProject == null)
            {
                return;
            }

            // Projects that support a resolver callback get one that keeps the local copy of any
            // file the background status shows as conflicted.
            if (vcsProject is IVcsProject6 vcsProject6)
            {
                vcsProject6.SetConflictResolverCallback(new VcsConflictResolver(BackgroundService, vcsProject));
            }

            // For cloud VCS, files that are both modified and outdated are collected before
            // Resolve runs. Other providers contribute an empty list.
            IVcsFileNames modifiedByRemoteFiles = vcsProject.ProviderType() == TProviderType.ptCloudVCS
                ? GetModifiedAndOutdatedFiles(vcsProject)
                : new VcsFileNames();

            // Refresh and the after-merge notification follow only a zero result from Resolve.
            if (vcsProject.Resolve(fileNames) == 0)
            {
                // Attention: there's a tricky logic hidden here (we've failed to find out how and why it works)
                // We need to pass all the modified files to the Refresh method to make the merge context menu items work.
                // The problem is that in some cases the contents of the passed fileNames is modified by this time.
                // Thus we add pretended non-merged files to the refreshing list. On the other hand
                // we cannot add all the modified by remote files.
                // Although there could be other cases for wrongly modified fileNames list.
                fileNames.AddRange(modifiedByRemoteFiles);
                
                Refresh(vcsProject, fileNames);
                SendNotification(TVCSNotifyCommand.vcsNCAfterMerge, fileNames, vcsProject.GetProject()?.DM_ManagedProjectGUID());
            }
        }

        /// <summary>
        /// The project's documents changed both here and in the repository since they were taken.
        /// </summary>
        private IVcsFileNames GetModifiedAndOutdatedFiles(IVcsProject vcsProject)
        {
            // Each project document's cached status is looked up, and a document is kept only when
            // both the modified and old-revision values are present.
            var files = new VcsFileNames();
            foreach (var document in GetProjectDocuments(vcsProject.GetProject()))
            {
                var status = BackgroundService.BackgroundGetStatus(vcsProject, document);
                if (status.ContainsValue(TVCSStatus.VCSStatus_Modified) && status.ContainsValue(TVCSStatus.VCSStatus_OldRev))
                {
                    files.Add(document);
                }
            }

            return files;
        }

        private string ChangeToDescription(TFileModificationKind modificationKind)
        {
            // Maps a modification kind to its resource text. Any other value falls back to the
            // none text.
            return modificationKind switch
            {
                TFileModificationKind.vcsModificationAdded => DomainServices.Properties.Resource.ChangeAdded,
                TFileModificationKind.vcsModificationDeleted => DomainServices.Properties.Resource.ChangeDeleted,
                TFileModificationKind.vcsModificationModified => DomainServices.Properties.Resource.ChangeModified,
                _ => DomainServices.Properties.Resource.ChangeNone,
            };
        }

        public void ResolveLocal(IVcsProject vcsProject, IVcsFileNames fileNames, bool useMine)
        {
            var vcsProject6 = vcsProject as IVcsProject6;
            // Resolution needs a project that accepts resolver callbacks and at least one file.
            // Otherwise nothing is asked or resolved.
            if (vcsProject6 == null || fileNames.GetCount() == 0)
            {
                return;
            }

            string caption = useMine ? DomainServices.Properties.Resource.UseLocalConfirmation : DomainServices.Properties.Resource.UseRemoteConfirmation;
            string details = useMine ? DomainServices.Properties.Resource.UseLocalConfirmationDetails : DomainServices.Properties.Resource.UseRemoteConfirmationDetails;
            // Only a single-file selection gets the extra local-versus-remote change text. It is
            // added only when that file's local conflict is found.
            if (fileNames.GetCount() == 1)
            {
                var single = FindLocalConflictByFilePath(vcsProject, fileNames.GetItems(0));
                if (single != null)
                {
                    string local = ChangeToDescription(single.GetOurFileModification());
                    string remote = ChangeToDescription(single.GetTheirFileModification());
                    string localVsRemote = string.Format(DomainServices.Properties.Resource.LocalAndRemoteChangesDescr, local, remote);
                    details += " " + localVsRemote;
                }
            }
            
            if (!UIService.GetUserYesNoConfirmationWithDetails(caption, details))
            {
                return;
            }

            // The chosen side applies to every file in the list, with no per-file prompt.
            IVCSResolveConflictCallback resolver = useMine ? new VcsConflictResolverUseMine() : new VcsConflictResolverUseTheir();

            vcsProject6.SetConflictResolverCallback(resolver);

            // On a zero result, renamed or deleted documents are closed first. The files are then
            // marked not merged, refreshed and announced as merged, in that order.
            if (vcsProject6.ResolveLocalConflicts(fileNames) == 0)
            {
                CloseRenamedOrDeletedDocuments(vcsProject, true);
                SetNotMerged(vcsProject, fileNames);
                Refresh(vcsProject, fileNames);
                SendNotification(TVCSNotifyCommand.vcsNCAfterMerge, fileNames, vcsProject.GetProject()?.DM_ManagedProjectGUID());
            }
        }

        public bool OpenTheirDocument(IVcsProject vcsProject, string filePath)
        {
            // Only projects that implement IVcsProject4 can fetch the latest repository revision.
            // A missing project interface, a null result or an empty revision returns false.
            var remoteInfo = (vcsProject as IVcsProject4)?.GetLastRevisionFromRepo(filePath, true);
            if (string.IsNullOrEmpty(remoteInfo?.GetRevision()))
            {
                return false;
            }

            // The repository revision is written to a temporary file. A non-zero result, or a file
            // that is missing after the call, returns false.
            var tmpSvnFile = VcsManager.GetTemporaryRevisionFilePath(filePath, remoteInfo.GetRevision());
            if (vcsProject.GetRevision(filePath, remoteInfo.GetRevision(), tmpSvnFile) != 0 || !System.IO.File.Exists(tmpSvnFile))
            {
                return false;
            }

            var documentKind = Client.GetDocumentKindFromDocumentPath(tmpSvnFile);
            // The temporary copy is opened through the client and then shown. A null document
            // returns false.
            var doc = Client.OpenDocumentShowOrHide(documentKind, tmpSvnFile, true);
            if (doc == null)
            {
                return false;
            }

            Client.ShowDocument(doc);
            return true;
        }

        public bool Revert(IVcsProject project, IVcsFileNames fileNames, bool silentMode = false)
        {
            if (project == null)
            {
                return false;
            }

            // A null or empty file list returns false before any prompt appears.
            int fileCount = fileNames?.GetCount() ?? 0;
            if (fileCount == 0)
            {
                return false;
            }
            
            // A Git project with a positive ahead count is hard-reset rather than reverted file by
            // file.
            bool forceReset = project is IGitVcsProject gitProject && gitProject.GetAheadCount() > 0;

            // The confirmation text picks the reset wording first, then the multiple-file or
            // single-file wording by count. For example, two files with no reset use the
            // multiple-files details.
            string details = forceReset
                ? DomainServices.Properties.Resource.RevertConfirmationReset
                : fileCount > 1
                    ? DomainServices.Properties.Resource.RevertConfirmationMultipleDetails
                    : DomainServices.Properties.Resource.RevertConfirmationDetails;

            // silentMode skips the prompt. The project is saved before anything is undone.
            if (silentMode || UIService.GetUserYesNoConfirmationWithDetails(DomainServices.Properties.Resource.RevertConfirmation, details))
            {
                SaveProject();

                IVcsFileNames revertedFileNames = null;
                if (forceReset)
                {
                    // The hard reset targets the merge-base revision. The project's documents are
                    // then treated as the reverted set, and fileNames is replaced by that same
                    // list.
                    string resetTo = (project as IGitVcsProject).GetMergeBaseRevision();
                    (project as IGitVcsProject).Reset(resetTo, argHard: true);
                    // Git resets the whole project, we don't want to deal with git diff
                    revertedFileNames = GetProjectDocuments(project.GetProject(), true).ToVcsFileNames();
                    fileNames = revertedFileNames;
                } else
                {

                    project.RevertEx(fileNames, out revertedFileNames);
                }
                // Marking, refresh and both notifications use the reverted list. The revert
                // notification also carries the requested list, which after a reset is the same
                // list.
                SetNotMerged(project, revertedFileNames);
                Refresh(project, revertedFileNames);
                var guid = project.GetProject()?.DM_ManagedProjectGUID();
                
                // pass committed files to allow T4S to check them in before creating a pending change: 1902142: Unused pending change appears after Revert operation
                SendNotification(TVCSNotifyCommand.vcsNCRevert, fileNames, revertedFileNames, guid);
                SendNotification(TVCSNotifyCommand.vcsNCCheckIn, revertedFileNames, guid);
                UIService.RefreshStorageManagerPanel();
                return true;
            }

            return false;
        }

        public bool Restore(IVcsProject project, IVcsFileNames fileNames, bool silentMode = false)
        {
            if (project == null)
            {
                return false;
            }

            // A null or empty list returns false. One file is named in the confirmation; more
            // files get a generic message.
            var fileCount = fileNames?.GetCount() ?? 0;
            if (fileCount == 0)
            {
                return false;
            }

            string confirmationMessage = fileCount > 1
                ? DomainServices.Properties.Resource.RestoreMultipleFilesConfirmationMessage
                : string.Format(DomainServices.Properties.Resource.RestoreSingleFileConfirmationMessageMask, System.IO.Path.GetFileName(fileNames.GetItems(0)));
            // silentMode skips the confirmation entirely.
            if (!silentMode && !UIService.GetUserConfirmation(confirmationMessage))
            {
                return false;
            }

            // Restore is given an empty list to fill. The refresh and notification use that list
            // rather than the input, and a missing project GUID becomes the empty string.
            VcsFileNames destFilename = new VcsFileNames();
            project.Restore(fileNames, destFilename);
            Refresh(project, destFilename);
            SendNotification(TVCSNotifyCommand.vcsNCRestore, destFilename, project.GetProject()?.DM_ManagedProjectGUID() ?? string.Empty);
            UIService.RefreshStorageManagerPanel();
            return true;
        }

        /// <summary>
        /// Resolved from the container on first access and cached afterwards.
        /// </summary>
        private IRevisionsHistoryService RevisionService => revisionService ??= Container.Resolve<IRevisionsHistoryService>();

        /// <summary>
        /// Returns the constructor-supplied instance when one was given, and otherwise resolves and
        /// caches one from the container.
        /// </summary>
        private IHistoryComparerService HistoryComparerService => historyComparerService ??= Container.Resolve<IHistoryComparerService>();

    }
