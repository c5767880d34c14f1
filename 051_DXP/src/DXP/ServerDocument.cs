/*
 * Abstract base for a document of a server module. It tracks the file name, kind, modified state
 * and dates, attached views, and file ownership. Loading and saving go through DoFileLoad and
 * DoFileSave, which call the overridable FileLoad and FileSave (false by default) and then refresh
 * dates, ownership and the preview. Many public members forward to protected Impl methods that
 * derived documents override. Ownership is held as a registered lock handle plus a read-only data
 * stream on the file. Acquire and release run through Synchronize.Run. Changes are broadcast as
 * DocumentNotification through GlobalVars.Client.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using RT_ClientServerInterface;

namespace DXP
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public abstract class ServerDocument : IServerDocument, IServerDocument2
    {
        /// <summary>
        /// A new GUID per instance, so the id identifies this open document object rather than the
        /// file.
        /// </summary>
        private readonly String openDocumentId = Guid.NewGuid().ToString();

        /// <summary>
        /// Views attached to this document; null views are never added, and GetView and
        /// GetViewByName read from this list.
        /// </summary>
        private readonly IList<IServerDocumentView> documentViews = new List<IServerDocumentView>();

        private String displayName;
        private String fileName;
        private String kind;
        private bool isModified;
        private IServerModule serverModule;
        private bool isShown;
        private bool isBeingClosed;
        /// <summary>
        /// Both dates are OLE Automation dates in local time. fileModifiedDate follows the file on
        /// disk; docModifiedDate also moves forward on in-memory edits.
        /// </summary>
        private double fileModifiedDate;
        private double docModifiedDate;
        /// <summary>
        /// Read-only stream kept open on the document while it is owned. Together with the lock
        /// handle it decides OwnsFile: either being non-null counts as ownership.
        /// </summary>
        private FileStream fileHandleData;
        private FileStream fileHandleLock;
        /// <summary>
        /// Last known result of the other-owner check. WarnIfOwnedByOther sets it, a successful
        /// acquisition clears it, and DocumentDirectoryChanged flips it when an external change is
        /// seen.
        /// </summary>
        private bool isOwnedByOther;

        public ServerDocument(IServerModule argServerModule, String argKind, String argFileName)
        {
            fileName = argFileName;
            kind = argKind;
            serverModule = argServerModule;
        }

        public virtual void AddView(IServerDocumentView argView)
        {
            if (argView != null)
                documentViews.Add(argView);
        }

        /// <summary>
        /// An alternative to SetModified(true) for marking the document as modified.
        /// NotifyModified can be called to mark the document as modified if it is
        /// not modified - otherwise it just updates the modified date. The doc's modified
        /// date is set only when SetModified() is called with modified==true, but this
        /// can happen on every user input very quickly, which is time consuming, thus the
        /// NotifyModified() function - only the first call will mark the document modified,
        /// and will set the doc's modified date. Further NotifyModified() calls will only
        /// update the documents modified date.
        /// </summary>
        public void NotifyModified()
        {
            if (GetModified())
            {
                docModifiedDate = System.DateTime.Now.ToOADate();
            }
            else
                SetModified(true);
        }

        public virtual void SetModified(bool value)
        {
            // The notification fires only on a real change. Every call with true still refreshes
            // docModifiedDate; a call with false leaves the date untouched.
            if (isModified != value)
            {
                isModified = value;
                ModifiedChanged();
            }

            if (value)
                docModifiedDate = System.DateTime.Now.ToOADate();
        }

        public virtual void SetIsShown(bool argValue)
        {
            isShown = argValue;
        }

        public virtual void SetBeingClosed(bool argValue)
        {
            SetBeingClosedImpl(argValue);
        }

        /// <summary>The step a document refines to act when it starts (or stops) being closed.</summary>
        protected virtual void SetBeingClosedImpl(bool argValue)
        {
            isBeingClosed = argValue;
        }

        public virtual void Focus()
        {
        }

        public virtual bool DoFileLoad()
        {
            // A leftover ownership marker is removed before loading, so a stale marker is not
            // taken as another owner.
            Utils.FileOwnershipCleanDanglingOwnershipFile(fileName);

            bool loadResult = FileLoad();
            // Dates are refreshed even when loading fails.
            UpdateModifiedDate();

            if (loadResult)
            {
                var prefs = GlobalVars.DXPWorkspacePreferences;

                if (prefs != null)
                {
                    // Ownership is attempted unless a warning was actually shown. Without
                    // workspace preferences nothing is acquired.
                    if (!WarnIfOwnedByOther(prefs.GetFileOwnership_WarningLevelOpen()))
                        AcquireFileOwnership();
                }
            }

            return loadResult;
        }

        public virtual bool DoFileSave(String kind)
        {
            // Only a successful save clears the modified flag; the dates and the preview are
            // refreshed whatever the result.
            bool result = DoFileSaveImpl(kind);
            if (result)
                SetModified(false);

            UpdateModifiedDate();

            GlobalVars.Client.GetDocumentPreviewManager().SavePreview(this);

            return result;
        }

        /// <summary>The step a document refines to write itself (FileSave by default).</summary>
        protected virtual bool DoFileSaveImpl(String kind)
        {
            return FileSave(kind);
        }

        public virtual bool SupportsReload()
        {
            return SupportsReloadImpl();
        }

        protected virtual bool SupportsReloadImpl()
        {
            return false;
        }

        /// <summary>
        /// A plug-in's own document holds no logical objects of the design processor.
        /// </summary>
        public virtual RT_EDPLogicalObject EDP_TestGetLogicalObjectAtIndex(int argIndex)
        {
            return null;
        }

        public virtual bool GetCanClose()
        {
            return true;
        }

        public virtual int GetCount()
        {
            return documentViews.Count;
        }

        public virtual String GetFileName()
        {
            return fileName;
        }

        public virtual String SetFileName(String argFileName)
        {
            return SetFileNameImpl(argFileName);
        }

        /// <summary>The step a document refines to follow its new name; returns the name it had before.</summary>
        protected virtual String SetFileNameImpl(String argFileName)
        {
            // Returns the name held before the change. The rename notification is skipped when
            // either name ends in ".$$$", so switches to or from such temporary names are silent.
            String oldFileName = fileName;
            String tempOldFileName = fileName;
            fileName = argFileName;

            if (!oldFileName.EndsWith(".$$$") && !fileName.EndsWith(".$$$"))
            {
                INotification notification = new DocumentNotification(TNotificationId.eNID_FileNameChanged, this, oldFileName);
                GlobalVars.Client.BroadcastNotification(notification);
            }

            return tempOldFileName;
        }

        public virtual String GetKind()
        {
            return kind;
        }

        public virtual bool GetModified()
        {
            return isModified;
        }

        public virtual bool GetIsShown()
        {
            return isShown;
        }

        public virtual bool GetBeingClosed()
        {
            return isBeingClosed;
        }

        public virtual double GetFileModifiedDate()
        {
            return GetFileModifiedDateImpl();
        }

        protected virtual double GetFileModifiedDateImpl()
        {
            return fileModifiedDate;
        }

        public virtual void UpdateModifiedDate()
        {
            UpdateModifiedDateImpl();
        }

        protected virtual void UpdateModifiedDateImpl()
        {
            // The file's UTC write time is shifted by the current local-to-UTC offset. For
            // example, with an offset of +2h a 10:00 UTC write becomes 12:00 local. The offset
            // used is today's, not the one in force at write time. A missing file keeps the
            // previous fileModifiedDate, which still replaces docModifiedDate.
            if (Utils.FileExists(fileName))
            {
                DateTime now = DateTime.Now;
                TimeSpan utcOffset = now - now.ToUniversalTime();
                fileModifiedDate = (File.GetLastWriteTimeUtc(fileName) + utcOffset).ToOADate();
            }
            docModifiedDate = fileModifiedDate;
        }

        public virtual IServerModule GetServerModule()
        {
            return serverModule;
        }

        public virtual IServerDocumentView GetView(int argIndex)
        {
            // An index at or past the view count returns null rather than throwing.
            if (argIndex < documentViews.Count)
                return documentViews[argIndex];
            return null;
        }

        public virtual IServerDocumentView GetViewByName(String argViewName)
        {
            for (int i = 0; i < documentViews.Count; ++i)
            {
                IServerDocumentView tempView = documentViews[i];
                if (tempView != null)
                {
                    // The name match is exact and case-sensitive; the first matching view wins.
                    if (tempView.GetViewName() == argViewName)
                        return tempView;
                }
            }
            return null;
        }

        public virtual void NotifyViews(INotification argNotification)
        {
            for (int i = 0; i < documentViews.Count; ++i)
            {
                documentViews[i].ReceiveNotification(argNotification);
            }
        }

        public virtual bool GetSupportsOwnSave()
        {
            return false;
        }

        protected virtual bool FileLoad()
        {
            return false;
        }

        protected virtual bool FileSave(String kind)
        {
            return false;
        }

        private void ModifiedChanged()
        {
            INotification notification = new DocumentNotification(TNotificationId.eNID_ModifiedChanged, this);
            GlobalVars.Client.BroadcastNotification(notification);
        }

        public virtual String GetContextHelpTopicName()
        {
            // The help topic is the module name and the document kind joined by a dot.
            return serverModule.GetModuleName() + "." + GetKind();
        }

        public virtual void SetFileModifiedDate(double argValue)
        {
            fileModifiedDate = argValue;
        }

        public virtual bool WarnIfOwnedByOther(TFileOwnershipWarningLevel argWarningLevel)
        {
            bool warned = false;

            // In viewer mode nothing is checked and isOwnedByOther is not reset. A document that
            // holds the file itself never reports another owner. The result is true only when an
            // owner was found and a workspace exists to show the warning.
            if (!Utils.IsMelnotroViewer())
            {
                isOwnedByOther = false;
                if (!OwnsFile())
                {
                    if (Utils.FileOwnershipIsOwnedByOther(fileName, out String ownedByUserName, out String ownedByMachineName))
                    {
                        isOwnedByOther = true;
                        if (GlobalVars.DXPWorkSpace != null)
                        {
                            Utils.FileOwnershipWarnOwnedByOther(fileName, ownedByUserName, ownedByMachineName, argWarningLevel);
                            warned = true;
                        }
                    }
                }
            }

            return warned;
        }

        public virtual void AcquireFileOwnership()
        {
            // Runs on the UI dispatcher. It gives up in viewer mode, for a name without a
            // directory, when ownership is already held, when preferences are missing or ownership
            // is disabled, or when the file sits in an excluded output directory. The data stream
            // is opened only if registration returned a lock.
            Synchronize.Run(() =>
            {
                if (Utils.IsMelnotroViewer())
                    return;
                if (String.IsNullOrEmpty(RtUtils.GetDirectoryName(fileName)))
                    return;
                if (OwnsFile()) // Already Locked - release first...!
                    return;

                var preferences = GlobalVars.DXPWorkspacePreferences;
                if (preferences == null)
                    return;

                if (!preferences.GetFileOwnership_Enabled())
                    return;

                if (!preferences.GetFileOwnership_EnabledOutputDirectory() && IsFileInAnyProjectOutputDirectory())
                    return;

                fileHandleLock = Utils.FileOwnershipRegisterAcquisition(fileName);
                if (FileHandleIsOwnedLock())
                {
                    AcquireDataFileHandle();
                    isOwnedByOther = false;
                }
            });
        }

        public virtual void ReleaseFileOwnership()
        {
            Synchronize.Run(() =>
            {
                if (Utils.IsMelnotroViewer())
                    return;

                // End-of-session - outside of GlobalVars.DXPWorkspace.
                if (GlobalVars.DXPWorkSpace == null)
                    return;

                // Release is skipped without a workspace or preferences, so handles held at that
                // point stay open.
                if (GlobalVars.DXPWorkspacePreferences == null)
                    return;

                // Lock not owned by self...
                if (!OwnsFile())
                    return;

                ReleaseDataFileHandle();
                // The lock field is passed by reference so the unregister helper can reset it.
                Utils.FileOwnershipUnRegisterAcquisition(fileName, ref fileHandleLock);
            });
        }

        public virtual void AcquireDataFileHandle()
        {
            if (Utils.IsMelnotroViewer())
                return;

            var prefs = GlobalVars.DXPWorkspacePreferences;
            if (prefs == null)
                return;

            // The data stream is opened once, only while ownership is enabled and the file exists.
            // FileShare.Read lets other openers read the file but not open it for writing.
            if (prefs.GetFileOwnership_Enabled() && !FileHandleIsOwnedData() && Utils.FileExists(fileName))
            {
                fileHandleData = new FileStream(fileName, FileMode.Open, FileAccess.Read, GetFileShareMode());
            }
        }

        public virtual void ReleaseDataFileHandle()
        {
            if (Utils.IsMelnotroViewer())
                return;

            if (fileHandleData == null)
                return;

            // The field is set to null so FileHandleIsOwnedData and OwnsFile stop reporting
            // ownership.
            fileHandleData.Close();
            fileHandleData = null;
        }

        public virtual bool OwnsFile()
        {
            return FileHandleIsOwnedData() || FileHandleIsOwnedLock();
        }

        public virtual bool DoSafeFileSave(String argKind)
        {
            var savedSuccessfully = false;

            // A file owned by someone else is not saved, only warned about, and false is returned.
            // This path reads workspace preferences without a null check.
            if (Utils.FileOwnershipIsOwnedByOther(fileName, out var ownedByUserName, out var ownedByMachineName))
            {
                var preferences = GlobalVars.DXPWorkspacePreferences;
                Utils.FileOwnershipWarnOwnedByOther(fileName, ownedByUserName, ownedByMachineName, preferences.GetFileOwnership_WarningLevelSave());
                return savedSuccessfully;
            }

            // The own read-only stream is closed around the save because its share mode would
            // block opening the file for writing. It is reopened afterwards whatever the save
            // result.
            ReleaseDataFileHandle();
            savedSuccessfully = DoFileSave(argKind);
            AcquireDataFileHandle();
            return savedSuccessfully;
        }

        public virtual bool DoSafeChangeFileNameAndSave(String argNewFileName, String argKind)
        {
            bool result = false;

            // The target name is checked for another owner before anything changes. The release,
            // rename, save and reacquire then run together on the dispatcher, so the lock moves
            // from the old name to the new one.
            if (Utils.FileOwnershipIsOwnedByOther(argNewFileName, out var ownedByUserName, out var ownedByMachineName))
            {
                Utils.FileOwnershipWarnOwnedByOther(argNewFileName, ownedByUserName, ownedByMachineName, GlobalVars.DXPWorkSpace.DM_Preferences().GetFileOwnership_WarningLevelSave());
                return result;
            }

            Synchronize.Run(() =>
            {
                ReleaseFileOwnership();
                SetFileName(argNewFileName);
                result = DoFileSave(argKind);
                AcquireFileOwnership();
            });

            return result;
        }

        public virtual bool CreateSnippetFile(IServerDocumentView argView, String argSnippetFilePath, TSnippetCreationMode argMode, bool argContextSensitive)
        {
            return false;
        }

        public virtual void ZoomSnippetContents()
        {
        }

        public virtual IServerDocumentView GetSnippetView()
        {
            // Server documents that create and consume SnippetDocuments need to override this.
            return null;
        }

        public virtual void PlaceSnippet(String argSnippetAddress, IServerDocumentView argView)
        {
        }

        public virtual bool CanPlaceSnippet(String argSnippetPath)
        {
            // A snippet can be placed only when its document kind equals this document's kind;
            // without a client the answer is false.
            bool result = false;
            if (GlobalVars.Client != null)
            {
                String snippetKind = GlobalVars.Client.GetDocumentKindFromDocumentPath(argSnippetPath);
                String docKind = GetKind();
                result = snippetKind == docKind;
            }
            return result;
        }

        public virtual bool CanCreateSnippet(IServerDocumentView argView, TSnippetCreationMode argMode, bool argContextSensitive)
        {
            return false;
        }

        public virtual void DocumentDirectoryChanged()
        {
            var preferences = GlobalVars.DXPWorkspacePreferences;
            if (preferences == null)
                return;

            // Three cases. With ownership enabled: release if the file is in an excluded output
            // directory, otherwise try to acquire when nobody owns it. With ownership disabled and
            // the file held: release. Otherwise: look for an ownership change made by another
            // process. Both release and acquisition broadcast FileWasRelinquished so views
            // refresh.
            if (preferences.GetFileOwnership_Enabled()) // Can Release or Acquire...
            {
                // Rules check - on Release?
                if (!preferences.GetFileOwnership_EnabledOutputDirectory() && IsFileInAnyProjectOutputDirectory())
                {
                    // Yes, release...
                    if (OwnsFile())
                    {
                        ReleaseFileOwnership();
                        // Cannot release because user is explicitly not allowing; fire event so we visually update.
                        if (!OwnsFile())
                        {
                            INotification notification = new DocumentNotification(TNotificationId.eNID_FileWasRelinquished, this);
                            GlobalVars.Client.BroadcastNotification(notification);
                        }
                    }
                }
                // No, try we can try to Acquire...
                else if (!OwnsFile() && !WarnIfOwnedByOther(TFileOwnershipWarningLevel.None))
                {
                    AcquireFileOwnership();
                    if (OwnsFile())
                    {
                        Utils.FileOwnershipReportAcquisitionMessage(fileName, Environment.MachineName, Environment.UserName);
                        INotification notification = new DocumentNotification(TNotificationId.eNID_FileWasRelinquished, this);
                        GlobalVars.Client.BroadcastNotification(notification);
                    }
                }
            }
            // Else we own, release everything...
            else if (OwnsFile())
            {
                ReleaseFileOwnership();
                // Cannot release because user is explicitly not allowing; fire event so we visually update.
                if (!OwnsFile())
                {
                    INotification notification = new DocumentNotification(TNotificationId.eNID_FileWasRelinquished, this);
                    GlobalVars.Client.BroadcastNotification(notification);
                }
            }

            // Check for release from external process...
            else if (isOwnedByOther != Utils.FileOwnershipIsOwnedByOther(fileName, out _, out _))
            {
                isOwnedByOther = !isOwnedByOther;
                INotification notification = new DocumentNotification(TNotificationId.eNID_FileWasRelinquished, this);
                GlobalVars.Client.BroadcastNotification(notification);
            }
        }

        public virtual double GetDocumentModifiedDate()
        {
            return GetDocumentModifiedDateImpl();
        }

        protected virtual double GetDocumentModifiedDateImpl()
        {
            return docModifiedDate;
        }

        /// <summary>
        /// Whether the document offers the named service (e.g. "FreeBinaryDocument"); none unless a
        /// derived document names it.
        /// </summary>
        public bool SupportsService(string argServiceName) => SupportsServiceImpl(argServiceName);

        protected virtual bool SupportsServiceImpl(string argServiceName) => false;

        public virtual bool CompareWithShadow(IServerDocument argShadowDoc, IServerView argCompareView)
        {
            return false;
        }

        public String GetOpenDocumentId()
        {
            return openDocumentId;
        }

        public virtual void RemoveView(IServerDocumentView argView)
        {
            if (argView != null)
                documentViews.Remove(argView);
        }

        private bool FileHandleIsOwnedData()
        {
            return fileHandleData != null;
        }

        private bool FileHandleIsOwnedLock()
        {
            return fileHandleLock != null;
        }

        /// <summary>
        /// True when the file path starts with the output path of any project whose output
        /// directory differs from its project directory; the free-documents project is ignored. If
        /// the file's directory equals such a project's root, false is returned immediately. For a
        /// project at C:\P with output C:\P\Out, C:\P\Out\a.sch gives true and C:\P\a.sch gives
        /// false.
        /// </summary>
        private bool IsFileInAnyProjectOutputDirectory()
        {
            var workspace = GlobalVars.DXPWorkSpace;

            if (workspace == null)
                return false;

            var documentIsInOutputPath = false;

            var freeDocumentsProject = workspace.DM_FreeDocumentsProject(); // special project for non workspace docs

            var projectCount = workspace.DM_ProjectCount();
            for (var i = 0; i < projectCount; ++i)
            {
                var project = workspace.DM_Projects(i);
                if (project == freeDocumentsProject)
                    continue;

                var projectDir = RtUtils.GetDirectoryName(project.DM_ProjectFullPath());
                if (string.IsNullOrEmpty(projectDir))
                    continue;

                var outputPath = project.DM_GetOutputPath();
                if (string.IsNullOrEmpty(outputPath))
                    outputPath = projectDir;
                // Trailing separators keep the prefix match on whole folder names, so C:\P\Out\
                // does not match a file in C:\P\Output.
                projectDir = Utils.AddSlash(projectDir, '\\');
                outputPath = Utils.AddSlash(outputPath, '\\');

                if (string.Equals(projectDir, outputPath, StringComparison.OrdinalIgnoreCase))
                    continue;

                // Document is in the project root, don't block...
                var filePath = RtUtils.GetDirectoryName(fileName);
                filePath = Utils.AddSlash(filePath, '\\');
                if (string.Equals(projectDir, filePath, StringComparison.OrdinalIgnoreCase))
                    return false;

                // This prefix test is case-sensitive, unlike the root comparison above it.
                if (fileName.IndexOf(outputPath) == 0)
                    documentIsInOutputPath = true;
            }

            return documentIsInOutputPath;
        }

        /// <summary>
        /// The data stream always uses Read sharing, so it blocks writers, including this process's
        /// own save.
        /// </summary>
        private FileShare GetFileShareMode()
        {
            // Use for process-level locking mechanism.
            var fileShare = FileShare.Read;

            return fileShare;
        }

        public string GetDisplayName()
        {
            return displayName;
        }

        public void SetDisplayName(string argValue)
        {
            // Ordinal comparison; an unchanged name sends no notification. The notification
            // carries the current file name.
            if (string.Equals(displayName, argValue)) // No change, don't notify
                return;

            displayName = argValue;
            INotification notification = new DocumentNotification(TNotificationId.eNID_DocumentDisplayNameChanged, this, GetFileName());
            GlobalVars.Client.BroadcastNotification(notification);
        }

        public virtual IExternalFiles GetExternalFiles(bool checkForExistence)
        {
            return null;
        }
    }
}
