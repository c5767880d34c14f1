/*
 * Acts as the harness module core. It creates server documents by kind and registers itself as a
 * client notification handler. View, document and EDM notifications are turned into calls on the
 * HarnessChangesWatcher that HarnessContext.Init registers and that is resolved lazily here.
 * Document events are filtered by file kind and by whether the owning project is a harness project
 * or the in-memory "Free Documents" project, which is the fallback key for documents without a
 * project. A removal followed by a re-add is bridged across two notifications by the last-removed
 * document fields, and a shutdown notification sets a flag that mutes all later notifications.
 */
using System;
using System.Collections.Concurrent;
using Melnotro.Edp.Helpers;
using Melnotro.Har.Base.ECO;
using Melnotro.Har.Core.Utils;
using Melnotro.Har.HarnessLibrary;
using Melnotro.Har.LayoutDrawing;
using Melnotro.Har.WiringDiagram;
using Melnotro.Sch.Base.Cache;
using Melnotro.Sch.Base.Serializers.Document.Reader.Schematic;
using Melnotro.Sch.Base.Settings;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.HTMLReports;
using Melnotro.Sch.Interfaces.Base;
using Melnotro.Sch.Interfaces.Compilation;
using Melnotro.Sch.Interfaces.Core.Harness;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Interfaces.Objects.Harness;
using NLog;
using NotificationCode = DXP.NotificationCode;

namespace Melnotro.Har.Core
{
    public class HarnessCore : RT_SchDataModel.IHarnessCore, IApplicationStateWatcher, RT_ClientServerInterface.INotificationHandler
    {
        private static readonly NLog.Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Prefix on the file name of an add-to-project notification that has no server document;
        /// the text after its 17 characters is the document path to add to "Free Documents".
        /// </summary>
        private static readonly string FreeDocumentsProjectPrefix = "Free Documents###";

        /// <summary>
        /// Each document kind has its own template holder, which CreateDocumentByKind hands to the
        /// matching server document and which the EDM handler refreshes.
        /// </summary>
        private readonly TemplatesHolder templatesWiringDiagram = new TemplatesHolder(RT_Workspace.TTemplateKind.tkHarnessWiring);
        private readonly TemplatesHolder templatesLayoutDrawing = new TemplatesHolder(RT_Workspace.TTemplateKind.tkHarnessLayout);
        private readonly TemplatesHolder templatesLibrary = new TemplatesHolder(RT_Workspace.TTemplateKind.tkSymbol);

        /// <summary>
        /// Shared by wiring diagram and layout drawing documents; library documents are created
        /// without it.
        /// </summary>
        private ECOMessagesManager ECOMessagesManager { get; } = new ECOMessagesManager();
        /// <summary>
        /// Set to true when APPLICATION_STARTUP_COMPLETE arrives and never reset.
        /// </summary>
        public bool IsApplicationStarted { get; private set; }

        /// <summary>
        /// Passed into every server document created afterwards, so documents created before
        /// SetHelper receive null.
        /// </summary>
        private RT_SchDataModel.IHarnessCoreHelper HarnessHelper { get; set; }

        private HarnessChangesWatcher harnessChangesWatcher;
        /// <summary>
        /// On first access the watcher is resolved from the container and cached; if the registered
        /// instance is not a HarnessChangesWatcher, the as-cast yields null and the next access
        /// resolves again.
        /// </summary>
        private HarnessChangesWatcher HarnessChangesWatcher => harnessChangesWatcher
                                                               ?? (harnessChangesWatcher =
                                                                   IoCProvider.
                                                                       Resolve<IHarnessChangesWatcher>()
                                                                       as HarnessChangesWatcher);

        /// <summary>
        /// Cached by CreateHarnessUtils so every caller gets the same instance.
        /// </summary>
        private HarnessUtils HarnessUtils { get; set; }

        /// <summary>
        /// Once set by the shutdown view notification, HandleNotification returns immediately for
        /// every later notification.
        /// </summary>
        private bool ShutDownProcess { get; set; }

        /// <summary>
        /// Holds what the watcher returned on BeforeRemoveFromProject so the following
        /// AfterRemovedFromProject can reattach the same loaded document with its state.
        /// </summary>
        private ISchDataHarnessDocument LastRemovedDocument { get; set; }
        private HarnessDocumentState LastRemovedDocumentState { get; set; }

        /// <summary>
        /// The kind string selects the server document class; any other kind returns null. Every
        /// document shares the lazily resolved watcher and the current helper.
        /// </summary>
        public RT_ClientServerInterface.IServerDocument CreateDocumentByKind(RT_ClientServerInterface.IServerModule serverModule, string kind, string fileName)
        {
            switch (kind)
            {
                case "HarnessWiringDiagram":
                    return new HarnessWiringDiagramServerDocument(serverModule, HarnessChangesWatcher, HarnessHelper, templatesWiringDiagram, kind, fileName, ECOMessagesManager);
                case "HarnessLayoutDrawing":
                    return new HarnessLayoutDrawingServerDocument(serverModule, HarnessChangesWatcher, HarnessHelper, templatesLayoutDrawing, kind, fileName, ECOMessagesManager);
                case "HarnessLibrary":
                    return new HarnessLibraryServerDocument(serverModule, HarnessChangesWatcher, HarnessHelper, templatesLibrary, kind, fileName);
            }
            return null;
        }

        public void SetHelper(RT_SchDataModel.IHarnessCoreHelper helper)
        {
            HarnessHelper = helper;
        }

        public object GetChangesWatcher()
        {
            return HarnessChangesWatcher;
        }

        /// <summary>
        /// HarnessContext.Init must come first: it builds the container that the watcher property
        /// and InitFreeDocumentsProject resolve from. Only then are notifications hooked and the
        /// free documents project seeded.
        /// </summary>
        public void Initialize()
        {
            HarnessContext.Init(this);
            DXP.GlobalVars.Client.RegisterNotificationHandler(this);
            InitFreeDocumentsProject();
        }

        private void InitFreeDocumentsProject()
        {
            // init FreeDocumnetsProject in memory
            var workspace = IoCProvider.ResolveOptional<RT_Workspace.IWorkspace>();
            // If no workspace is registered or it has no free documents project, nothing is
            // registered.
            var prj = workspace?.DM_FreeDocumentsProject();
            if (prj != null)
            {
                // The literal "Free Documents" is used throughout this class as the project key
                // for documents that belong to no project.
                SetOriginalProject("Free Documents", prj);
            }
        }

        public RT_Workspace.IDDMHarnessProject GetDDMProject(string projectFilePath)
        {
            return HarnessChangesWatcher.GetDDMProject(projectFilePath);
        }

        public void SetOriginalProject(string projectFilePath, RT_Workspace.IProject originalProject)
        {
            HarnessChangesWatcher.SetOriginalProject(projectFilePath, originalProject);
        }

        public object GetDMObjectHelper()
        {
            return HarnessChangesWatcher.GetDMObjectHelper();
        }

        public object CreateHarnessUtils()
        {
            // The delegate defers resolving the watcher until HarnessUtils calls it, because
            // HarnessContext.Init calls this method before the container holding the watcher is
            // published.
            return HarnessUtils ?? (HarnessUtils = new HarnessUtils(() => HarnessChangesWatcher));
        }

        public void HandleNotification(RT_ClientServerInterface.INotification notification)
        {
            // Set by the shutdown notification, so nothing is processed once the watcher has been
            // told the application is shutting down.
            if (ShutDownProcess) return;

            try
            {
                if (notification is RT_ClientServerInterface.IViewNotification viewNotification)
                {
                    Logger.Debug("Harness ViewNotification: code: {0} '{1}'", viewNotification.GetCode(), NotificationCode.ViewNotificationCode.ToString(viewNotification.GetCode()));
                    HandleViewNotification(viewNotification);
                }
                else if (notification is RT_ClientServerInterface.IDocumentNotification documentNotification)
                {
                    // The server document is held in a ComWrapperExt for the whole handling and
                    // disposed when the using block ends.
                    using (var serverDocument = new ComWrapperExt<RT_ClientServerInterface.IServerDocument>(
                        documentNotification.GetServerDocument(), documentNotification, true))
                    {
                        var code = NotificationCode.DocumentNotificationCode.ToString(documentNotification.GetCode());
                        if (serverDocument.Value != null)
                        {
                            var docPath = serverDocument.Value.GetFileName();
                            // Documents in the global default recovery folder are skipped.
                            // Trailing backslashes are trimmed so "C:\Rec\" and "C:\Rec" compare
                            // equal, case-insensitively. If the recovery path is null, neither
                            // comparison matches and nothing is skipped.
                            var unitedDir = IoCProvider.Resolve<IGlobalSettingsProvider>().GlobalSettings.GetDefaultRecoveryPath()?.TrimEnd('\\');
                            var userDir = PathHelper.GetDirectoryName(docPath).TrimEnd('\\');
                            var recoverDir = PathHelper.GetDirectoryName(documentNotification.GetFileName()).TrimEnd('\\');
                            // The notification is dropped if either the server document's folder
                            // or the notification file's folder is the recovery folder.
                            if (!string.Equals(unitedDir, userDir, StringComparison.OrdinalIgnoreCase) &&
                                !string.Equals(unitedDir, recoverDir, StringComparison.OrdinalIgnoreCase))
                            {
                                // The project lookup through IProjectReference is used only for
                                // this log line, and only when a workspace exists.
                                if (DXP.GlobalVars.DXPWorkSpace != null)
                                {
                                    Logger.Debug("Harness DocumentNotification: code: {0} '{1}', fileName: {2}, {3}, prj:{4}",
                                        documentNotification.GetCode(), code, docPath, documentNotification.GetFileName(),
                                        ProjectFullPathFromCache(docPath));
                                }

                                // The server document's path goes in as fileName and the
                                // notification's file name as oldFileName. For a rename these are
                                // the new and old names; for DocumentAddToProject they are the
                                // project and the document.
                                HandleDocumentNotification(documentNotification, docPath, documentNotification.GetFileName(), serverDocument.Value);
                            }
                        }
                        else
                        {
                            Logger.Debug("Harness DocumentNotification srvdoc=null: code: {0} '{1}', fileName: {2}",
                                documentNotification.GetCode(), code, documentNotification.GetFileName());
                            // Without a server document, only the notification's own file name and
                            // type are available, so a separate handler covers these codes.
                            HandleDocumentNotificationWithoutServerDocument(documentNotification);
                        }
                    }
                }
                else if (notification is RT_ClientServerInterface.IEDM_Notification edmNotification)
                {
                    Logger.Debug("Harness EDM_Notification: code: {0} '{1}'", edmNotification.GetCode(), NotificationCode.EDMNotificationCode.ToString(edmNotification.GetCode()));
                    HandleEdmNotification(edmNotification);
                }
            }
            catch (Exception ex)
            {
                // The failure is logged as fatal and rethrown, so the caller still sees it.
                Logger.Fatal(ex, "Notification handler problem");
                throw;
            }
        }

        private void HandleViewNotification(RT_ClientServerInterface.IViewNotification viewNotification)
        {
            switch (viewNotification.GetCode())
            {
                case (int)NotificationCode.ViewNotificationCode.APPLICATION_STARTUP_COMPLETE: // End Application Startup 
                    OnApplicationStartupComplete();
                    break;
                case (int)NotificationCode.ViewNotificationCode.Shut_Down_Melnotro_Vault: //7 Shut down 
                    // The flag is set before unregistering, so any notification that still arrives
                    // during shutdown is ignored.
                    ShutDownProcess = true;
                    DXP.GlobalVars.Client.UnregisterNotificationHandler(this);
                    // The null-conditional guards the case where the resolved instance was not a
                    // HarnessChangesWatcher.
                    HarnessChangesWatcher?.ApplicationShutdown();
                    break;
            }
        }

        private void OnApplicationStartupComplete()
        {
            IsApplicationStarted = true;
        }

        private void HandleDocumentNotification(RT_ClientServerInterface.IDocumentNotification documentNotification, string fileName, string oldFileName, RT_ClientServerInterface.IServerDocument srvDocument)
        {
            switch (documentNotification.GetCode())
            {
                // open project       
                case (int)NotificationCode.DocumentNotificationCode.BeforeOpenProject:
                    // Project events only check the project file extension, while document events
                    // also check that the document's project is supported.
                    if (FileExtensionsHelper.IsHarnessProjectFile(fileName))
                    {
                        HarnessChangesWatcher.ProjectOpening(fileName);
                    }

                    break;

                // open document
                case (int)NotificationCode.DocumentNotificationCode.BeforeOpenDocument:
                    if (FileExtensionsHelper.IsHarnessDocument(fileName))
                    {
                        // Resolves the owning project through the workspace; a document outside
                        // any project maps to "Free Documents".
                        var projectPath = ProjectFullPath(fileName);
                        if (IsSupportedProject(projectPath))
                        {
                            HarnessChangesWatcher.DocumentOpening(projectPath, fileName);
                        }
                    }

                    break;

                //close project
                case (int)NotificationCode.DocumentNotificationCode.ProjectClosed:
                    if (FileExtensionsHelper.IsHarnessProjectFile(fileName))
                    {
                        HarnessChangesWatcher.ProjectClosed(fileName, true);
                    }

                    break;

                // activate document
                case (int)NotificationCode.DocumentNotificationCode.DocumentActivated:
                    if (FileExtensionsHelper.IsHarnessDocument(fileName))
                    {
                        HarnessChangesWatcher.DocumentActivate(fileName);
                    }

                    break;

                // activate project
                case (int)NotificationCode.DocumentNotificationCode.ProjectActivated:
                    if (FileExtensionsHelper.IsHarnessProjectFile(fileName))
                    {
                        HarnessChangesWatcher.ProjectActivate(fileName);
                    }

                    break;

                //document renamed
                case (int)NotificationCode.DocumentNotificationCode.DocumentFileNameChanged:
                    {
                        RenameDocument(oldFileName, fileName);
                        break;
                    }
                //project option changed
                case (int)NotificationCode.DocumentNotificationCode.ProjectStructureChanged:
                    if (FileExtensionsHelper.IsHarnessProjectFile(fileName))
                    {
                        HarnessChangesWatcher.ProjectSettingsChanged(fileName);
                    }
                    break;
                case (int)NotificationCode.DocumentNotificationCode.FileClosed:
                    if (FileExtensionsHelper.IsHarnessDocument(fileName))
                    {
                        var projectPath = ProjectFullPath(fileName);
                        if (IsSupportedProject(projectPath))
                        {
                            // The modified flag is read from the server document at close time and
                            // handed to the watcher along with the paths.
                            var modified = srvDocument.GetModified();
                            HarnessChangesWatcher.DocumentClosed(projectPath, fileName, modified);
                        }
                    }

                    break;
                case (int)NotificationCode.DocumentNotificationCode.BeforeRemoveFromProject:
                    if (FileExtensionsHelper.IsHarnessDocument(fileName))
                    {
                        var projectPath = ProjectFullPath(fileName);
                        if (IsSupportedProject(projectPath))
                        {
                            (LastRemovedDocument, LastRemovedDocumentState) = HarnessChangesWatcher.DocumentRemoved(projectPath, fileName);
                        }
                    }
                
                    break;
                case (int)NotificationCode.DocumentNotificationCode.AfterRemovedFromProject:
                    // Acts only after a stored removal. The project path is looked up again after
                    // the removal, so the document is attached to whatever project the workspace
                    // now reports, with its earlier state. Clearing the field prevents a second
                    // reattach.
                    if (FileExtensionsHelper.IsHarnessDocument(fileName) && LastRemovedDocument != null)
                    {
                        var projectPath = ProjectFullPath(fileName);
                        if (IsSupportedProject(projectPath))
                        {
                            AttachLoadedDocumentToProject(projectPath, fileName, LastRemovedDocument,
                                LastRemovedDocumentState);
                            LastRemovedDocument = null;
                        }
                    }

                    break;
                case (int)NotificationCode.DocumentNotificationCode.DocumentAddToProject:
                    // Here fileName is the server document path, which is the target project, and
                    // oldFileName is the notification's document path.
                    AddExistingDocumentToProject(fileName, oldFileName);
                    break;
                case (int)NotificationCode.DocumentNotificationCode.BeforeOpenCurrentProject:
                    break;
                case (int )NotificationCode.DocumentNotificationCode.BeginSaveProject:
                    break;
            }
        }

        private void HandleDocumentNotificationWithoutServerDocument(RT_ClientServerInterface.IDocumentNotification documentNotification)
        {
            switch (documentNotification.GetCode())
            {
                case (int)NotificationCode.DocumentNotificationCode.ConsideringRemoveFromProject:
                    // Only the file name is known here, so the single-argument removal overload is
                    // used and its result is not kept.
                    HarnessChangesWatcher.DocumentRemoved(documentNotification.GetFileName());
                    break;
                case (int)NotificationCode.DocumentNotificationCode.DocumentAddToProject:
                    {
                        var filePath = documentNotification.GetFileName();
                        // For example, "Free Documents###<path>" is added to "Free Documents" as
                        // "<path>". Names without the prefix, and null names, are ignored.
                        if (filePath != null && filePath.StartsWith(FreeDocumentsProjectPrefix, StringComparison.OrdinalIgnoreCase))
                        {
                            AddExistingDocumentToProject("Free Documents", filePath.Substring(FreeDocumentsProjectPrefix.Length));
                        }
                        break;
                    }
                case (int)NotificationCode.DocumentNotificationCode.DocumentFileNameChanged:
                    // The rename notification carries the project file name, so RenameDocument
                    // skips its own project lookup.
                    if (documentNotification is RT_ClientServerInterface.IDocumentRenamedNotification renamed)
                    {
                        RenameDocument(renamed.GetFileName(), renamed.GetNewFileName(),
                            renamed.GetProjectFileName());
                    }
                    break;
            }
        }

        private void HandleEdmNotification(RT_ClientServerInterface.IEDM_Notification notification)
        {
            switch (notification.GetCode())
            {
                case (int)NotificationCode.EDMNotificationCode.EDM_Sys_TemplateAdded:
                    // The content type GUID selects which template holder to refresh; any other
                    // GUID refreshes nothing.
                    switch (notification.GetContentTypeGUID())
                    {
                        case "33763347-FD5F-4FB1-9020-5DE59F2B6441": // wiring Daigram document
                            templatesWiringDiagram.RefreshServerTemplatesAsync();
                            break;

                        case "DC69385D-F6CD-45A3-B0D5-2907A7CC5F5A": // layout Daigram document
                            templatesLayoutDrawing.RefreshServerTemplatesAsync();
                            break;

                        case "864DA83E-1A67-4025-B131-2693EB12AAC6":
                            templatesLibrary.RefreshServerTemplatesAsync();
                            break;
                    }
                    break;
                case (int)NotificationCode.EDMNotificationCode.LogonComplete:
                    // On logon only the wiring diagram templates are refreshed.
                    templatesWiringDiagram.RefreshServerTemplatesAsync();
                    break;
            }
        }

        private bool IsSupportedProject(string projectFullPath)
        {
            // The path is normalized with ManageProjectPath before checking. A project counts as
            // supported if it is a harness project file or the free documents project.
            projectFullPath = projectFullPath.ManageProjectPath();
            return FileExtensionsHelper.IsHarnessProjectFile(projectFullPath) ||
                   PathHelper.IsFreeDocumentsProject(projectFullPath);
        }

        private string ProjectFullPath(string schFilePath)
        {
            var workspace = IoCProvider.ResolveOptional<RT_Workspace.IWorkspace>();
            // If the workspace is not registered, the document lookup gets null and the method
            // falls through to "Free Documents".
            using (var doc = new ComWrapperExt<RT_Workspace.IDocument>(workspace?.DM_GetDocumentFromPath(schFilePath), workspace, true))
            {
                if (doc.Value != null)
                {
                    var docPrj = doc.Value.DM_Project();

                    // For DDM objects prj is null, so the wrapper holds no project, but the path
                    // is still read from docPrj.
                    var prj = doc.Value.DM_IsDDMObject() ? null : docPrj;
                    var newDoc = prj == null ? null : doc.Value;
                    using (new ComWrapperExt<RT_Workspace.IProject>(prj, newDoc, false))
                    {
                        var projectPath = docPrj?.DM_ProjectFullPath();
                        if (!string.IsNullOrEmpty(projectPath))
                            return projectPath;
                    }

                }
                // Reached when there is no document, no project, or an empty project path.
                return "Free Documents";
            }
        }

        private void RenameDocument(string oldFullPath, string newFullPath, string projectFullPath=null)
        {
            // Harness documents are renamed within their project, and harness project files are
            // renamed as projects. Any other file is ignored.
            if (FileExtensionsHelper.IsHarnessDocument(newFullPath))
            {
                // Callers without a project path, such as server-document rename notifications,
                // get it from the workspace using the new name.
                if (projectFullPath == null)
                {
                    projectFullPath = ProjectFullPath(newFullPath);
                }

                if (IsSupportedProject(projectFullPath))
                {
                    HarnessChangesWatcher.DocumentNameChanging(projectFullPath,  oldFullPath, newFullPath);
                }
            }
            else if (FileExtensionsHelper.IsHarnessProjectFile(newFullPath))
            {
                HarnessChangesWatcher.ProjectNameChanging(oldFullPath, newFullPath);
            }
        }

        private void AddExistingDocumentToProject(string projectFullPath, string documentFullPath)
        {
            // The document is first taken out of "Free Documents". If it was loaded there, the
            // loaded instance moves with its state; otherwise it is added as Closed.
            if (IsSupportedProject(projectFullPath) &&
                FileExtensionsHelper.IsHarnessDocument(documentFullPath))
            {
                var (loadedDocument, state) = HarnessChangesWatcher.DocumentRemoved("Free Documents", documentFullPath);
                if (loadedDocument != null)
                {
                    AttachLoadedDocumentToProject(projectFullPath, documentFullPath, loadedDocument, state);
                }
                else
                {
                    HarnessChangesWatcher.DocumentAdded(projectFullPath, documentFullPath, HarnessDocumentState.Closed);
                }
            }
        }

        private void AttachLoadedDocumentToProject(string projectFullPath, string documentFullPath, ISchDataHarnessDocument loadedDocument, HarnessDocumentState loadedDocumentState)
        {
            // Hands the already loaded document and its state to the watcher under the new
            // project, so it is reused rather than loaded again.
            HarnessChangesWatcher.DocumentLoading(projectFullPath, documentFullPath, loadedDocument, loadedDocumentState);
        }

        private string ProjectFullPathFromCache(string docFilePath)
        {
            // An empty or null result from the project reference maps to "Free Documents",
            // matching ProjectFullPath's fallback.
            var projectFullPath = IoCProvider.Resolve<IProjectReference>().FindProject(docFilePath);
            return !string.IsNullOrEmpty(projectFullPath) ? projectFullPath : "Free Documents";
        }
    }
}
