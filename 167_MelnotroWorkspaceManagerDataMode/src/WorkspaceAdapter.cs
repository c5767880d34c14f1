/*
 * Exposes one workspace object to the rest of the program through many interfaces at once. Most
 * members forward each call to the wrapped Workspace, or to a service fetched from
 * DelphiServiceConcentrator, IoCProvider or a helper class. Members that return projects or
 * documents take an internal object from the workspace and convert it with
 * BasicUtils.ObjectSupports. Members that accept interfaces turn them back into internal classes
 * with ToClass or by looking them up by full path. Schematic and harness documents may be swapped
 * for the matching document of a board or harness project. The adapter registers itself as a
 * preferences listener when built and unregisters on dispose, and keeps lazily cached service
 * references plus one process-wide weak handle to the workspace document.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Melnotro.WorkspaceManager.Core;
using Melnotro.WorkspaceManager.Core.Interfaces;
using static Basic.DotNetHelpers;
using Differences.Interfaces;
using EDP;
using ProjectServices.Interfaces;
using rt_basic;
using Rt_Schematic;
using RT_AnalyticsSch;
using RT_AutomaticReleaser;
using RT_ClientServerInterface;
using RT_CommonInterfaces;
using RT_EmbeddedMemory;
using RT_InterfaceListAdapter;
using RT_LocalHistory;
using RT_MemoryDownloader;
using RT_ProductFeatureInterfaces;
using RT_ProjectDialogs;
using RT_Workspace;
using Rt_EDMS;
using WS_BasicDeclarations;
using WS_Interfaces;
using DelphiObjects_Interfaces;
using DialogManager.Interfaces;
using IOpenBus_Component = RT_EmbeddedMemory.IOpenBus_Component;
using IVaultConfiguration = RT_Workspace.IVaultConfiguration;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// Every interface member works on the Workspace returned by AdaptedObject, on a cached service
    /// or on a helper class, except the embedded-memory and memory-downloader members at the end.
    /// Those answer with fixed values and never touch the workspace.
    /// </summary>
    internal class WorkspaceAdapter : ConnectiveAdapter, IWorkspace, IDMObject, ICustomClipboardFormat, IDXPWorkSpace, IDXPWorkspace2, IDXPBomReader, IWorkspaceUtils, IAutomaticReleaser, IAnalyticsSch, IObjectMapper, IEmbeddedMemoryManager, IMemoryDownloader, IProductFeatures, IWorkspacePreferencesListener, IWSM_CommandsExecutor, IWSM_Workspace
    {
        /// <summary>
        /// Created once in the constructor and used only by Add, Remove and Get, so keys handed out
        /// by Add belong to this adapter instance alone.
        /// </summary>
        private IObjectMapper objectMapper;
        /// <summary>
        /// Backing fields for the lazily resolved service properties below. Each stays null until
        /// its property is first read.
        /// </summary>
        private IAutomaticReleaser automaticReleaser;
        private IAnalyticsSch analyticsSch;
        private IProductFeatures productFeatures;

        /// <summary>
        /// The listener registration pairs with the unregistration in Dispose. Through it, the
        /// preference callbacks ShowPathInformationChanged and SortingChanged reach the workspace
        /// form while the adapter is alive.
        /// </summary>
        public WorkspaceAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject)
        {
            objectMapper = new ObjectMapper();
            DM_Preferences().RegisterListener(this);
        }

        protected override void Dispose(bool disposing)
        {
            // Unregisters only on an explicit dispose. When disposing is false the preferences
            // object is left alone, and the base class is called in both cases.
            if (disposing)
                DM_Preferences().UnregisterListener(this);

            base.Dispose(disposing);
        }

        /// <summary>
        /// Fetched from the base adapter on every access rather than stored, and typed as Workspace
        /// so the internal workspace API can be called directly.
        /// </summary>
        private Workspace AdaptedObject => GetAdaptedObject<Workspace>();

        /// <summary>
        /// The ??= operator caches the first non-null answer. If the service returns null, the next
        /// access asks again.
        /// </summary>
        protected IAutomaticReleaser AutomaticReleaser => automaticReleaser ??= DelphiServiceConcentrator.Instance.AutomaticReleaser();

        /// <summary>
        /// The as cast yields null when the helper returns an object that is not an IAnalyticsSch.
        /// The field then stays null, and the lookup is retried on the next use.
        /// </summary>
        protected IAnalyticsSch AnalyticsSch => analyticsSch ??= DMObjectHelper.GetAnalyticsSch() as IAnalyticsSch;
        protected IProductFeatures ProductFeatures => productFeatures ??= DelphiServiceConcentrator.Instance.ProductFeatures();


        #region IDXPWorkSpace interface members

        /// <summary>
        /// Only a path the client already knows as a server document is added to the active
        /// project. An unknown path does nothing.
        /// </summary>
        public void DM_AddDocumentToActiveProject(string argDocumentPath)
        {
            IServerDocument doc = DXP.GlobalVars.Client.GetDocumentByPath(argDocumentPath);

            if (doc is not null)
            {
                DelphiServiceConcentrator.Instance.LoadSaveManager().AddDocumentToActiveProject(doc);
            }
        }

        /// <summary>
        /// Chooses between appending, extending and replacing the last output line. Example with
        /// lines [a, b] and text "c": both flags false gives [a, b, c]; argUpdateLastLine true
        /// gives [a, bc]; only argReplaceLastLine true gives [a, c]. When both flags are set, the
        /// update branch wins and the text is appended to the last line.
        /// </summary>
        public void DM_AddOutputLine(StringBuilder argMessageLine, bool argReplaceLastLine, bool argUpdateLastLine)
        {
            IOutputView view = AdaptedObject.OutputForm();
            if (view is null)
            {
                return;
            }
            // A view without a window handle is only used from the main thread. A call from any
            // other thread returns here without adding anything, while a view that already has a
            // handle is written from any thread.
            if (!view.HandleAllocated() && !DXP.Utils.IsMainThread)
            {
                return;
            }
            String txt = argMessageLine.ToString();
            // An empty view has no last line to edit, so replace and update requests fall back to
            // a plain append there.
            if (!(argReplaceLastLine || argUpdateLastLine) || (view.Count() <= 0))
            {
                view.Add(txt);
                return;
            }
            if (argUpdateLastLine)
            {
                // Count() - 1 is at least zero here, because the check above leaves at least one
                // line in the view.
                view.SetLine(view.Count() - 1, view.GetLine(view.Count() - 1) + txt);
            }
            else
            {
                view.SetLine(view.Count() - 1, txt);
            }
        }

        public IChangeManager DM_ChangeManager()
        {
            return AdaptedObject.ChangeManager;
        }

        public bool DM_CheckoutManagedProject(string argManagedProjectGUID, string argAssemblyRevisionGUID, out string argManagedProjectPath)
        {
            // Only the managed project and assembly revision come from the caller. The remaining
            // workspace arguments are fixed to empty strings and false, and the checked-out path
            // comes back through the out parameter.
            return AdaptedObject.CheckoutManagedProject(argManagedProjectGUID, argAssemblyRevisionGUID, out argManagedProjectPath, String.Empty, String.Empty, false, String.Empty, false);
        }

        public void DM_ClearOutputLines()
        {
            IOutputView view = AdaptedObject.OutputForm();
            if (view is null)
            {
                return;
            }

            // Unlike adding a line, clearing checks for a window handle but not for the calling
            // thread.
            if (!view.HandleAllocated())
                return;

            view.Clear();
        }

        public void DM_CloseProject(string argProjectPath)
        {
            // The project is removed from the workspace list before its tree is closed. A path
            // with no open project does nothing.
            Project prj = AdaptedObject.GetProjectFromPath(argProjectPath);

            if (prj is not null)
            {
                AdaptedObject.RemoveProject(prj);
                // Closing the tree is what separates this from RemoveProject further down, which
                // only takes the project out of the list.
                prj.CloseProjectTree();
            }
        }

        /// <summary>
        /// DM_DestroyHarnessDefinitionList passes such a list back to the same workspace object.
        /// </summary>
        public IHarnessDefinitionList DM_CreateHarnessDefinitionList_DeviceSheets(string argFolderPath, bool argRecursive)
        {
            return AdaptedObject.CreateHarnessDefinitionList_DeviceSheets(argFolderPath, argRecursive);
        }

        /// <summary>
        /// The boolean chooses whether the template for the document kind is used.
        /// DM_CreateNewDocumentWithoutUsingTemplate makes the same call with false.
        /// </summary>
        public string DM_CreateNewDocument(string argDocKind)
        {
            return AdaptedObject.CreateNewDocument(argDocKind, true);
        }

        public string DM_CreateNewDocumentWithoutUsingTemplate(string argDocKind)
        {
            return AdaptedObject.CreateNewDocument(argDocKind, false);
        }

        /// <summary>
        /// Packaging goes to the archiver service alone. The wrapped workspace is not involved.
        /// </summary>
        public void DM_CreateProjectPackage(string argProjectPath, IProjectPackagerConfig argConfig)
        {
            DelphiServiceConcentrator.Instance.Archiver().CreateProjectPackage(argProjectPath, argConfig);
        }

        public void DM_DestroyHarnessDefinitionList(IHarnessDefinitionList argHarnessDefinitionList)
        {
            AdaptedObject.DestroyHarnessDefinitionList(argHarnessDefinitionList);
        }

        public void DM_DisplayNavigationHint(IntPtr argViewHandle, int argX, int argY, IDMObject argDmObject, IntPtr argViewNavigatedHandle)
        {
            DelphiServiceConcentrator.Instance.DialogManager().DisplayNavigationHint(argViewHandle, argX, argY, argDmObject, argViewNavigatedHandle);
        }

        public void DM_FileOwnership_BulkWarnEnd(TFileOwnershipWarningLevel argWarningLevel)
        {
            AdaptedObject.FileOwnership_BulkWarnEnd(argWarningLevel);
        }

        public bool DM_FileOwnership_BulkWarnRegister(string argFileName)
        {
            return AdaptedObject.FileOwnership_BulkWarnRegister(argFileName);
        }

        public void DM_FileOwnership_BulkWarnStart()
        {
            AdaptedObject.FileOwnership_BulkWarnStart();
        }

        /// <summary>
        /// Returns the workspace's current document as an IDocument. If GetFocusedDocument finds
        /// that the document belongs to a board or harness project, that project's document for the
        /// same path is returned instead.
        /// </summary>
        public IDocument DM_FocusedDocument()
        {
            SourceDocument sourceDoc = AdaptedObject.CurrentDocument();
            IDocument adapterDoc;
            // Converted before the null check so the fallback is ready. With no current document,
            // this is also the value returned.
            BasicUtils.ObjectSupports(sourceDoc, out adapterDoc);
            if (sourceDoc is not null)
            {
                // Once a board or harness project is found, its answer is used even when its
                // lookup by path returns null.
                return GetFocusedDocument(sourceDoc, out var document) ? document : adapterDoc;
            }

            return adapterDoc;
        }

        public string DM_FocusedDocumentKind()
        {
            SourceDocument doc = AdaptedObject.CurrentDocument();
            if (doc is not null)
            {
                return doc.DocumentKind();
            }

            // Fallback kind string when the workspace has no current document.
            return "UNKNOWN";
        }

        public IProject DM_FocusedProject()
        {
            IProject project;
            BasicUtils.ObjectSupports(AdaptedObject.CurrentProject, out project);
            return project;
        }

        public IProject DM_FreeDocumentsProject()
        {
            IProject project;
            BasicUtils.ObjectSupports(AdaptedObject.FreeDocumentsProject, out project);
            return project;
        }

        public string DM_GenerateUniqueID()
        {
            return WorkspaceUtils.GenerateNewUniqueId();
        }

        public IInterfaceList DM_GetAssemblyRevisions(string argManagedProjectGUID)
        {
            return AdaptedObject.GetAssemblyRevisions(argManagedProjectGUID);
        }

        /// <summary>
        /// Same conversion as DM_FocusedProject; both read the workspace's CurrentProject.
        /// </summary>
        public IProject DM_GetCurrentProject()
        {
            IProject prj;
            BasicUtils.ObjectSupports(AdaptedObject.CurrentProject, out prj);
            return prj;
        }

        public string DM_GetDefaultPcbType()
        {
            return AdaptedObject.GetDefaultPcbType();
        }

        public IWSM_DialogManager DM_GetDialogManager()
        {
            return AdaptedObject.DialogManager;
        }

        public string DM_GetDifferenceTypeDescription(TDifferenceKind argDifferenceKind)
        {
            // The description comes from the difference service, which is resolved through
            // IoCProvider on each call.
            return IoCProvider.Resolve<IDifferenceService>().GetDifferenceTypeDescription(argDifferenceKind);
        }

        /// <summary>
        /// Looks up the workspace document, leaving out missing ones. For a schematic whose project
        /// has a DDM board, the result is replaced with the board project's document at the same
        /// path. Unlike GetFocusedDocument, only the "SCH" kind is checked, not "ESD" or the
        /// harness kinds.
        /// </summary>
        public IDocument DM_GetDocumentFromPath(string argDocumentPath)
        {
            SourceDocument sourceDoc = AdaptedObject.GetDocumentFromPath(argDocumentPath, false);
            IDocument document;
            BasicUtils.ObjectSupports(sourceDoc, out document);
            if (sourceDoc is not null && sourceDoc.Project is not null && (DXP.StringUtils.SameText(sourceDoc.DocumentKind(), "SCH")))
            {
                // Need to check if the schematic belongs to a DDM board.
                // If so, return appropriate schematic document
                Project prjAdapter = (Project)sourceDoc.Project;
                // Starts as null and is filled through ref by TryGetDDMBoardProject when it
                // returns true.
                IDDMBoardProject boardProject = null;

                if (AdapterUtils.TryGetDDMBoardProject(prjAdapter, ref boardProject))
                {
                    // The board project is asked with the caller's path, not with the path stored
                    // on the source document.
                    document = boardProject.GetDocumentByPath(argDocumentPath);
                }
            }
            return document;
        }

        public string DM_GetDocumentKindFromFullPath(string argFullPath, bool argCheckImporters)
        {
            return BasicUtils.GetDocumentKindFromFullPath(argFullPath, argCheckImporters);
        }

        public IHarnessCoreAccess DM_GetHarnessCoreAccess()
        {
            return HarnessCoreAccess.GetHarnessCoreAccess();
        }

        public IItemManagerFactory DM_GetItemManagerFactory()
        {
            return AdaptedObject.ItemManagerFactory;
        }

        /// <summary>
        /// Returns zero both when there is no output view and when its window handle is not yet
        /// allocated. Otherwise it returns the length of the whole output text.
        /// </summary>
        public int DM_GetOutputCharCount()
        {
            if ((AdaptedObject.OutputForm() is null) || !AdaptedObject.OutputForm().HandleAllocated())
                return 0;
            else
                return AdaptedObject.OutputForm().GetText().Length;
        }

        public bool DM_GetOutputHandler(string argFormat, out string argDocKind, out string argServerName, out string argCommand)
        {
            return AdaptedObject.GetOutputHandler(argFormat, out argDocKind, out argServerName, out argCommand);
        }

        /// <summary>
        /// Searches the documents of the server module named "WorkspaceManager" for the first one
        /// whose file name matches argPath. Returns null when none matches.
        /// </summary>
        public IWSM_OutputJobDocument DM_GetOutputJobDocumentByPath(string argPath)
        {
            IServerModule mod = DXP.GlobalVars.Client.GetServerModuleByName("WorkspaceManager");
            for (int i = 0, moq = mod.GetDocumentCount(); i < moq; i++)
            {
                // The first match ends the search. If that document is not an
                // IWSM_OutputJobDocument, the as cast returns null.
                if (DXP.StringUtils.SameText(mod.GetDocuments(i).GetFileName(), argPath))
                    return mod.GetDocuments(i) as IWSM_OutputJobDocument;
            }
            return null;
        }

        public string DM_GetOutputLine(int argIndex)
        {
            string result = String.Empty;
            IOutputView view = AdaptedObject.OutputForm();
            if (view is null)
            {
                return result;
            }

            if (!view.HandleAllocated())
                return result;

            // Indices outside 0 to Count() - 1 yield the empty string. For a view of 3 lines,
            // index 3 or -1 returns empty.
            if ((argIndex >= 0) && (argIndex < view.Count()))
                result = view.GetLine(argIndex);

            return result;
        }

        public int DM_GetOutputLineCount()
        {
            // Same guard as DM_GetOutputCharCount, with the line count instead of the text length.
            if ((AdaptedObject.OutputForm() is null) || !AdaptedObject.OutputForm().HandleAllocated())
                return 0;
            else
                return AdaptedObject.OutputForm().Count();
        }

        public IProjectDialogsFactory DM_GetProjectDialogsFactory()
        {
            return AdaptedObject.GetProjectDialogsFactory();
        }

        public IProject DM_GetProjectFromDocumentPath(string argDocumentPath)
        {
            IProject project;
            BasicUtils.ObjectSupports(AdaptedObject.GetProjectFromDocumentPath(argDocumentPath), out project);

            return project;
        }

        public IProject DM_GetProjectFromPath(string argProjectPath)
        {
            IProject project;
            BasicUtils.ObjectSupports(AdaptedObject.GetProjectFromPath(argProjectPath), out project);
            return project;
        }

        public IRecentFilesManager DM_GetRecentFilesManager()
        {
            return AdaptedObject.RecentFilesManager;
        }

        public int DM_GetRecoveryInterval()
        {
            return AdaptedObject.GetRecoveryInterval();
        }

        public bool DM_GetRecoveryIsEnabled()
        {
            return AdaptedObject.GetRecoveryIsEnabled();
        }

        /// <summary>
        /// This adapter answers null here, as it does for DM_PCBReleaseViewDocument.
        /// </summary>
        public IReleaseManager DM_GetReleaseManager()
        {
            return null;
        }

        public ISchCompilator DM_GetSchCompilator(bool argLoadAdvSch)
        {
            return EDP.RtSchUtils.SchCompilator(argLoadAdvSch);
        }

        public ITemplateManager DM_GetTemplateManager()
        {
            return AdaptedObject.TemplateManager;
        }

        /// <summary>
        /// The release manager comes from ProjectReleaseFactory's FPGA variant for whatever project
        /// and configuration are passed.
        /// </summary>
        public IVaultConfigurationReleaseManager DM_GetVaultReleaseManager(IProject argProject, IVaultConfiguration argConfiguration)
        {
            IVaultConfigurationReleaseManager releaseManager = ProjectReleaseFactory.GetFPGAReleaseManager(argProject, argConfiguration);
            return releaseManager;
        }

        /// <summary>
        /// The workspace document as a pointer: a managed object has no address of its own, so a
        /// (weak) handle of it is given, made once per document.
        /// </summary>
        public IntPtr DM_GetWorkspaceDocument()
        {
            var document = BasicUtils.TheWorkspaceDocument;
            if (document is null)
                return IntPtr.Zero;
            // A new handle is made when none exists or its target is not this document. A weak
            // target that has been collected reads as null, which also fails this reference test
            // and forces a fresh handle.
            if (!fWorkspaceDocumentHandle.IsAllocated || fWorkspaceDocumentHandle.Target != document)
            {
                // The old handle is freed before it is replaced, so each change of document leaves
                // just one allocated handle.
                if (fWorkspaceDocumentHandle.IsAllocated)
                    fWorkspaceDocumentHandle.Free();
                fWorkspaceDocumentHandle = System.Runtime.InteropServices.GCHandle.Alloc(document, System.Runtime.InteropServices.GCHandleType.Weak);
            }
            // The pointer stands for the GCHandle itself. A receiver recovers the document with
            // GCHandle.FromIntPtr and Target, which gives null once the weak target has been
            // collected.
            return System.Runtime.InteropServices.GCHandle.ToIntPtr(fWorkspaceDocumentHandle);
        }

        /// <summary>
        /// Static, so one handle is shared by every adapter instance. Only DM_GetWorkspaceDocument
        /// allocates or frees it.
        /// </summary>
        private static System.Runtime.InteropServices.GCHandle fWorkspaceDocumentHandle;

        public IWorkspaceManagerUIFactory DM_GetWorkspaceManagerUIFactory()
        {
            return AdaptedObject.GetWorkspaceManagerUIFactory();
        }

        /// <summary>
        /// A path with no open project is ignored. DM_ShowProject is the counterpart call and uses
        /// the same path lookup.
        /// </summary>
        public void DM_HideProject(string argProjectPath)
        {
            Project prj = AdaptedObject.GetProjectFromPath(argProjectPath);
            if (prj is not null)
            {
                AdaptedObject.HideProject(prj);
            }
        }

        public int DM_ImageIndexForDocumentKind(string argDocumentKind)
        {
            return DMObjectHelper.GetImageIndexFromDocumentKind(argDocumentKind, false);
        }

        /// <summary>
        /// argIndex is applied directly to the installed library list, so it must lie in 0 to
        /// DM_InstalledLibraryCount() - 1.
        /// </summary>
        public IDocument DM_InstalledLibraries(int argIndex)
        {
            IDocument doc;
            BasicUtils.ObjectSupports((SourceDocument)AdaptedObject.InstalledLibraries[argIndex], out doc);
            return doc;
        }

        public int DM_InstalledLibraryCount()
        {
            return AdaptedObject.InstalledLibraries.Count;
        }

        public bool DM_IsReferencedAsDeviceSheet(string argFilePath)
        {
            return AdaptedObject.IsReferencedAsDeviceSheet(argFilePath);
        }

        public bool DM_IsSchCompilatorLoaded()
        {
            return EDP.RtSchUtils.IsSchCompilatorLoaded();
        }

        /// <summary>
        /// The project is loaded through the load/save manager and then found again by path. What
        /// is returned therefore depends on a project being registered under argProjectPath after
        /// the load.
        /// </summary>
        public IProject DM_LoadProjectHidden(string argProjectPath)
        {
            DelphiServiceConcentrator.Instance.LoadSaveManager().LoadProjectHidden(argProjectPath);
            IProject prj;
            BasicUtils.ObjectSupports(AdaptedObject.GetProjectFromPath(argProjectPath), out prj);
            return prj;

        }

        public ILocalHistoryManager DM_LocalHistoryManager()
        {
            return AdaptedObject.LocalHistoryManager;
        }

        public IDXPMessagesManager DM_MessagesManager()
        {
            return AdaptedObject.MessagesManager;
        }

        /// <summary>
        /// Zoom precision is read here, and written by DM_SetNavigationZoomPrecision, through
        /// preferences resolved from IoCProvider on each call rather than through a stored
        /// reference.
        /// </summary>
        public int DM_NavigationZoomPrecision()
        {
            return IoCProvider.Resolve<IWorkspacePreferences>().GetZoomPrecision();
        }

        public void DM_Navigation_OpenHostDocuments(IProject argProject, IInterfaceList argObjectsList, TDocumentOpenMode argDocumentOpenMode)
        {
            // The raw interface list is wrapped so the navigation helper can index it.
            IInterfaceListAdapter objectsList = Factory.CreateInterfaceListAdapter(argObjectsList);
            NavigationUtils.Navigation_OpenHostDocuments(argProject, objectsList, argDocumentOpenMode);
        }

        public void DM_NotifyObjectNavigated(int argCode, IDMObject argDmObject, TNavigationActionSet argNavigationActionSet)
        {
            NavigationNotification notification = new NavigationNotification(argCode, argDmObject, argNavigationActionSet);
            DXP.GlobalVars.Client.BroadcastNotification(notification);
        }

        /// <summary>
        /// Builds one group notification holding every object of argDMObjects in list order and
        /// broadcasts it once, instead of one notification per object as DM_NotifyObjectNavigated
        /// does.
        /// </summary>
        public void DM_NotifyObjectsNavigated(int argCode, IDMObject argSourceDMObject, TNavigationActionSet argNavigationActionSet,
                                              IInterfaceList argDMObjects)
        {
            GroupNavigationNotification groupNotification = new GroupNavigationNotification(argCode, argSourceDMObject, argNavigationActionSet);

            IInterfaceListAdapter dmObjects = Factory.CreateInterfaceListAdapter(argDMObjects);
            for (int i = 0, count = dmObjects.GetCount(); i < count; i++)
            {
                groupNotification.AddObject((IDMObject)dmObjects.Get(i));
            }

            DXP.GlobalVars.Client.BroadcastNotification(groupNotification);
        }

        /// <summary>
        /// Opens the file through OpenSingleDocument with argShow, then reads the project back by
        /// path. The answer depends on the open having registered a project under that same path.
        /// </summary>
        public IProject DM_OpenProject(string argProjectPath, bool argShow)
        {
            DelphiServiceConcentrator.Instance.LoadSaveManager().OpenSingleDocument(argProjectPath, argShow, false, false, String.Empty);
            IProject project;
            BasicUtils.ObjectSupports(AdaptedObject.GetProjectFromPath(argProjectPath), out project);

            return project;
        }

        public IOptionsStorage DM_OptionsStorage()
        {
            return AdaptedObject.FOptionStorage;
        }

        public IOutputManager DM_OutputManager()
        {
            IOutputManager outMgr;
            BasicUtils.ObjectSupports(OutputUtils.OutputManager, out outMgr);
            return outMgr;
        }

        public IReleaseViewDocument DM_PCBReleaseViewDocument()
        {
            return null;
        }

        /// <summary>
        /// Resolved afresh on each call. The constructor and Dispose also go through this method to
        /// register and unregister the adapter as a listener.
        /// </summary>
        public IWorkspacePreferences DM_Preferences()
        {
            return IoCProvider.Resolve<IWorkspacePreferences>();
        }

        public int DM_ProjectCount()
        {
            return AdaptedObject.OpenProjectList.Count;
        }

        /// <summary>
        /// Indexes the open project list; valid values are 0 to DM_ProjectCount() - 1.
        /// </summary>
        public IProject DM_Projects(int argIndex)
        {
            IProject project;
            BasicUtils.ObjectSupports((Project)AdaptedObject.OpenProjectList[argIndex], out project);
            return project;
        }

        /// <summary>
        /// argPcbType is passed by ref, so the workspace can change the caller's string, and the
        /// boolean result comes from the workspace.
        /// </summary>
        public bool DM_PromptForDefaultPcbType(ref string argPcbType)
        {
            return AdaptedObject.PromptForDefaultPcbType(ref argPcbType);
        }

        public void DM_RegisterDependentDocuments(string argSourceDocKind, string argDependentExtension)
        {
            AdaptedObject.RegisterDependentDocuments(argSourceDocKind, argDependentExtension);
        }

        /// <summary>
        /// argPath is passed by ref and argDocumentPaths as out; both are filled by the load/save
        /// manager's dialog.
        /// </summary>
        public bool DM_RunOpenDocumentDialog(string argCaption, bool argAllowMultiSelect, ref string argPath,
                                             TFilterKind argFilterKind, int argFilterIndex, out IStrings argDocumentPaths)
        {
            return DelphiServiceConcentrator.Instance.LoadSaveManager().RunOpenDocumentDialog(argCaption, argAllowMultiSelect, ref argPath, argFilterKind, argFilterIndex, out argDocumentPaths);
        }

        public bool DM_SaveSingleDocument(IServerDocument argDocument, string argFileFormat)
        {
            return DelphiServiceConcentrator.Instance.LoadSaveManager().SaveSingleDocument(argDocument, argFileFormat);
        }

        public bool DM_SelectManagedProject(out string argManagedProjectGUID, out string argManagedProjectName,
                                            out string argManagedProjectType, out IInterfaceList argAssemblyRevisions)
        {
            return AdaptedObject.SelectManagedProject(out argManagedProjectGUID, out argManagedProjectName, out argManagedProjectType, out argAssemblyRevisions);
        }

        public void DM_SetNavigationZoomPrecision(int argZoomPrecision)
        {
            IoCProvider.Resolve<IWorkspacePreferences>().SetZoomPrecision(argZoomPrecision);
        }

        public void DM_SetRecoveryParameters(bool argIsEnabled, int argInterval)
        {
            AdaptedObject.SetRecoveryParameters(argIsEnabled, argInterval);
        }

        public void DM_SetRightClickCompStructure(string argProjectPath, string argLibReference, string argUniqueId)
        {
            AdaptedObject.SetRightClickCompStructure(DXP.StringUtils.Unnull(argProjectPath),
            DXP.StringUtils.Unnull(argLibReference),
            DXP.StringUtils.Unnull(argUniqueId));
        }

        /// <summary>
        /// A null argument clears the right-click project. Otherwise the interface is turned back
        /// into its internal Project class before it is stored.
        /// </summary>
        public void DM_SetRightClickProject(IProject argProject)
        {
            AdaptedObject.RightClickProject = argProject is not null ? argProject.ToClass<Project>() : null;
        }

        public void DM_ShowMessageView()
        {
            // Brings the message list panel forward. DM_ShowToDoList makes the same call for the
            // to-do list panel.
            WorkspaceUtils.BringPanelToFront(null, TPanelKind.ePanel_MessageList, false);
        }

        public void DM_ShowProject(string argProjectPath)
        {
            Project prj = AdaptedObject.GetProjectFromPath(argProjectPath);

            if (prj is not null)
            {
                AdaptedObject.ShowProject(prj);
            }
        }

        public void DM_ShowToDoList()
        {
            WorkspaceUtils.BringPanelToFront(null, TPanelKind.ePanel_ToDoList, false);
        }

        public void DM_SuppressUpdateRecentListAdding(bool argValue)
        {
            DelphiServiceConcentrator.Instance.LoadSaveManager().SuppressAddingRecentDocuments(argValue);

        }

        public void DM_SuspendWorkspaceForm(bool argSuspend)
        {
            // WorkspaceForm() is used without a null check, so this call needs the workspace form
            // to exist.
            AdaptedObject.WorkspaceForm().SuspendWorkspaceForm(argSuspend);
        }

        /// <summary>
        /// Repaints the output view only when a view with a handle exists and the caller is on
        /// the main thread. A call from any other thread returns without updating.
        /// </summary>
        public void DM_UpdateOutputWindow()
        {
            IOutputView view = AdaptedObject.OutputForm();
            if (view is null)
            {
                return;
            }

            if (!view.HandleAllocated())
                return;

            if (!DXP.Utils.IsMainThread)
                return;

            view.UpdateWindow();
        }

        public string DM_ViolationTypeDescription(TErrorKind argErrorKind)
        {
            return WorkspaceUtils.GetViolationTypeDescription(argErrorKind);
        }

        public TErrorGroup DM_ViolationTypeGroup(TErrorKind argErrorKind)
        {
            return WorkspaceUtils.GetViolationTypeGroup(argErrorKind);
        }

        public string DM_WorkspaceFileName()
        {
            // Keeps only the file name part of the workspace path; for a full path C:\Work\Main.ws
            // this returns Main.ws.
            return Path.GetFileName(AdaptedObject.WorkspaceFullPath());
        }

        public string DM_WorkspaceFullPath()
        {
            return AdaptedObject.WorkspaceFullPath();
        }

        /// <summary>
        /// Delegates to the workspace panel form when that form supports custom clipboard formats.
        /// Otherwise 0 is returned.
        /// </summary>
        public uint RegisterCustomClipboardFormat(string argFormatName)
        {
            if (AdaptedObject.PanelForms[(int)TPanelKind.ePanel_Workspace] is ICustomClipboardFormat)
                return ((ICustomClipboardFormat)(AdaptedObject.PanelForms[(int)TPanelKind.ePanel_Workspace])).RegisterCustomClipboardFormat(argFormatName);
            else
                return 0;
        }
        #endregion

        #region IDXPWorkSpace implementation
        /// <summary>
        /// These explicit IDXPWorkSpace members reuse the public DM_ methods and narrow the result
        /// with as. Any result that does not implement the IDXP interface reaches the caller as
        /// null.
        /// </summary>
        IDXPProject IDXPWorkSpace.DM_FreeDocumentsProject()
        {
            return DM_FreeDocumentsProject() as IDXPProject;
        }
        IDXPProject IDXPWorkSpace.DM_FocusedProject()
        {
            return DM_FocusedProject() as IDXPProject;
        }
        IDXPDocument IDXPWorkSpace.DM_FocusedDocument()
        {
            return DM_FocusedDocument() as IDXPDocument;
        }
        IDXPDocument IDXPWorkSpace.DM_GetDocumentFromPath(String argDocumentPath)
        {
            return DM_GetDocumentFromPath(argDocumentPath) as IDXPDocument;
        }
        IDXPProject IDXPWorkSpace.DM_GetProjectFromPath(String argProjectPath)
        {
            return DM_GetProjectFromPath(argProjectPath)as IDXPProject;
        }

        IDXPProject IDXPWorkSpace.DM_LoadProjectHidden(string argProjectPath)
        {
            return DM_LoadProjectHidden(argProjectPath) as IDXPProject;
        }
        IDXPProject IDXPWorkSpace.DM_Projects(Int32 argIndex)
        {
            return DM_Projects(argIndex) as IDXPProject;
        }
        IDXPWorkspacePreferences IDXPWorkSpace.DM_Preferences()
        {
            return DM_Preferences() as IDXPWorkspacePreferences;
        }

        public int DM_GetManagedDocumentImageIndex(string argFilePath)
        {
            return AdaptedObject.GetManagedDocumentImageIndex(argFilePath);
        }

        /// <summary>
        /// No cast is needed here, because DM_MessagesManager already returns IDXPMessagesManager.
        /// </summary>
        IDXPMessagesManager IDXPWorkSpace.DM_MessagesManager()
        {
            return DM_MessagesManager();
        }

        /// <summary>
        /// Passes empty strings for the selected item and its revision. DM_UseItemRevision_ExtPcb
        /// is the variant that supplies them from the caller.
        /// </summary>
        public bool DM_UseItemRevision(string argVaultGuid, string argItemGUID, string argRevisionGUID, string argParams)
        {
            return AdaptedObject.UseItemRevision(argVaultGuid, argItemGUID, argRevisionGUID, string.Empty, string.Empty, argParams);
        }

        #endregion

        #region IDXPWorkspace2 implementation
        public IDXPProductBranding DM_ProductBranding()
        {
            return AdaptedObject.ProductBranding();
        }

        public IStrings GetProjectsByGUID(string argPath, string argManagedProjectGUID, string argProjectType)
        {
            // Fills a new string list on each call, so every caller gets its own list.
            DXP.TStringList outList = new DXP.TStringList();
            Project.GetProjectsByGUID(argPath, argManagedProjectGUID, argProjectType, outList);
            return outList;
        }

        public bool DM_UseItemRevision_ExtPcb(string argVaultGuid, string argItemGUID, string argRevisionGUID, string argSelectedItemGUID, string argSelectedItemRevisionGUID, string argParams)
        {
            return AdaptedObject.UseItemRevision(argVaultGuid, argItemGUID, argRevisionGUID, argSelectedItemGUID, argSelectedItemRevisionGUID, argParams);
        }

        /// <summary>
        /// Unlike DM_GetDocumentFromPath, this lookup includes missing documents and types the
        /// result as IDXPDocument.
        /// </summary>
        public IDXPDocument DM_GetDocumentFromPathIncludingMissing(string argDocumentPath)
        {
            return GetDocumentFromPath(argDocumentPath, true);
        }
        #endregion

        #region IDXPBomReader implementation
        public IDXPFileBOM DM_ParseBom(string argParentVaultGUID, string argParentRevisionGUID, string argFileName)
        {
            return AdaptedObject.DM_ParseBom(argParentVaultGUID, argParentRevisionGUID, argFileName);
        }
        #endregion

        #region IWorkspaceUtils implementation
        public TConnectionCode GetConnectionCodeByShortString(String argShortString)
        {
            return BasicUtils.GetConnectionCodeByShortString(argShortString);
        }

        public String GetConnectionNameByShortString(String argShortString)
        {
            return BasicUtils.GetConnectionNameByShortString(argShortString);
        }

        public TErrorKind GetErrorKindFromString(String argString)
        {
            return BasicUtils.GetErrorKindFromString(argString);
        }
        public String ErrorLevelToString(TErrorLevel argErroLevel)
        {
            return BasicUtils.ErrorLevelToString(argErroLevel);
        }
        #endregion

        #region IAutomaticReleaser implementation
        /// <summary>
        /// The releaser members pass straight to the lazily fetched automatic releaser, and
        /// whichever of them runs first triggers the lookup.
        /// </summary>
        public TAutomaticReleaseMode GetReleaseMode()
        {
            return AutomaticReleaser.GetReleaseMode();
        }

        public void SetReleaseMode(TAutomaticReleaseMode argValue)
        {
            AutomaticReleaser.SetReleaseMode(argValue);
        }

        public string GetLocalReleaseFolder()
        {
            return AutomaticReleaser.GetLocalReleaseFolder();
        }

        public void SetLocalReleaseFolder(string argValue)
        {
            // String setters hand their values through Unnull before they reach the releaser,
            // while the mode and boolean setters pass values unchanged.
            AutomaticReleaser.SetLocalReleaseFolder(DXP.StringUtils.Unnull(argValue));
        }

        public void SetOutJobTemplateName(string argValue)
        {
            AutomaticReleaser.SetOutJobTemplateName(DXP.StringUtils.Unnull(argValue));
        }

        public void SetOutJobFileName(string argFabOutJobFileName, string argAsmOutJobFileName)
        {
            AutomaticReleaser.SetOutJobFileName(DXP.StringUtils.Unnull(argFabOutJobFileName), DXP.StringUtils.Unnull(argAsmOutJobFileName));
        }

        public void SetGenerateSource(bool argValue)
        {
            AutomaticReleaser.SetGenerateSource(argValue);
        }

        public bool Run(string argProjectFileName, IAutomaticReleaseProgressCallback argCallback)
        {
            return AutomaticReleaser.Run(argProjectFileName, argCallback);
        }

        public void Terminate()
        {
            AutomaticReleaser.Terminate();
        }
        #endregion

        #region IAnalyticsSch implementation
        /// <summary>
        /// All tracker accessors below share the one cached analytics service from the AnalyticsSch
        /// property.
        /// </summary>
        public IFeatureTracker FeatureTracker()
        {
            return AnalyticsSch.FeatureTracker();
        }

        public ISelectionTracker SelectionTracker()
        {
            return AnalyticsSch.SelectionTracker();
        }

        public IDocumentTracker DocumentTracker()
        {
            return AnalyticsSch.DocumentTracker();
        }

        public IBasicLogger CreateBaseLogger(string argName)
        {
            return AnalyticsSch.CreateBaseLogger(argName);
        }

        public IBulkOperationTracker OpenDocumentTracker()
        {
            return AnalyticsSch.OpenDocumentTracker();
        }

        public IBulkOperationTracker CloseDocumentTracker()
        {
            return AnalyticsSch.CloseDocumentTracker();
        }

        public IScrapTracker ScrapTracker()
        {
            return AnalyticsSch.ScrapTracker();
        }

        public ISchematicUserActivitiesTracker SchematicUserActivitiesTracker()
        {
            return AnalyticsSch.SchematicUserActivitiesTracker();
        }
        #endregion

        #region IProductFeatures implementation
        /// <summary>
        /// Every feature getter forwards to the same cached product features service.
        /// </summary>
        public ISystemFeatures GetSystemFeatures()
        {
            return ProductFeatures.GetSystemFeatures();
        }

        public ILibraryMigratorFeatures GetLibraryMigratorFeatures()
        {
            return ProductFeatures.GetLibraryMigratorFeatures();
        }

        public ISchematicFeatures GetSchematicFeatures()
        {
            return ProductFeatures.GetSchematicFeatures();
        }

        public IComponentAndPartSearchFeatures GetComponentAndPartSearchFeatures()
        {
            return ProductFeatures.GetComponentAndPartSearchFeatures();
        }

        public IPCBFeatures GetPCBFeatures()
        {
            return ProductFeatures.GetPCBFeatures();
        }

        public ISimulationFeatures GetSimulationFeatures()
        {
            return ProductFeatures.GetSimulationFeatures();
        }

        public ILayerStackManagerFeatures GetLayerStackManagerFeatures()
        {
            return ProductFeatures.GetLayerStackManagerFeatures();
        }

        public ISCHFeatures GetSCHFeatures()
        {
            return ProductFeatures.GetSCHFeatures();
        }

        public INativeSupportFeatures GetNativeSupportFeatures()
        {
            return ProductFeatures.GetNativeSupportFeatures();
        }

        public IWSMFeatures GetWSMFeatures()
        {
            return ProductFeatures.GetWSMFeatures();
        }

        public IProjectDialogFeatures GetProjectDialogFeatures()
        {
            return ProductFeatures.GetProjectDialogFeatures();
        }

        public IUIFeatures GetUIFeatures()
        {
            return ProductFeatures.GetUIFeatures();
        }

        public IEDAFeatures GetEDAFeatures()
        {
            return ProductFeatures.GetEDAFeatures();
        }

        public IBOMFeatures GetBOMFeatures()
        {
            return ProductFeatures.GetBOMFeatures();
        }

        public IIntegratedLibraryFeatures GetIntegratedLibraryFeatures()
        {
            return ProductFeatures.GetIntegratedLibraryFeatures();
        }

        public IConstraintManagerFeatures GetConstraintManagerFeatures()
        {
            return ProductFeatures.GetConstraintManagerFeatures();
        }

        public IVCSFeatures GetVCSFeatures()
        {
            return ProductFeatures.GetVCSFeatures();
        }

        public IHarnessDesignFeatures GetHarnessDesignFeatures()
        {
            return ProductFeatures.GetHarnessDesignFeatures();
        }

        /// <summary>
        /// Preferences call this back because the constructor registered the adapter as a listener,
        /// and the workspace form then refreshes its path display. SortingChanged works the same
        /// way for sorting.
        /// </summary>
        public void ShowPathInformationChanged()
        {
            AdaptedObject.WorkspaceForm().HandlePreferenceChange_ShowPathInformation();
        }

        public void SortingChanged()
        {
            AdaptedObject.WorkspaceForm().HandlePreferenceChange_SortingChanged();
        }
        #endregion
        public void DoExportToPDF()
        {
            ExportToPDF.DoExportToPDF();
        }

        public void Generate_SchematicComponentSymbol(IDocument argDocument, ref string argParameters)
        {
            SymbolGeneratorUtils.Generate_SchematicComponentSymbol(argDocument, ref argParameters);
        }

        #region IWorkspace implementation
        public IntPtr GetRightClickCategory()
        {
            return AdaptedObject.RightClickCategory;
        }
        public void SetRightClickCategory(IntPtr argValue)
        {
            AdaptedObject.RightClickCategory = argValue;
        }
        /// <summary>
        /// The right-click accessors work in pairs. Getters convert the internal object stored on
        /// the workspace to an interface with ObjectSupports, and setters convert back with ToClass
        /// and store null for a null argument.
        /// </summary>
        public IWSM_Project GetRightClickProject()
        {
            IWSM_Project proj;
            BasicUtils.ObjectSupports(AdaptedObject.RightClickProject, out proj);
            return proj;
        }
        public void SetRightClickProject(IWSM_Project argValue)
        {
            AdaptedObject.RightClickProject = argValue is not null ? argValue.ToClass<Project>() : null;
        }
        public IProjectVariant GetRightClickProjectVariant()
        {
            return AdaptedObject.RightClickProjectVariant;
        }
        public void SetRightClickProjectVariant(IProjectVariant argValue)
        {
            AdaptedObject.RightClickProjectVariant = argValue;
        }
        public IWSM_Document GetRightClickDoc()
        {
            IWSM_Document doc;
            BasicUtils.ObjectSupports(AdaptedObject.RightClickDoc, out doc);
            return doc;
        }
        public void SetRightClickDoc(IWSM_Document argValue)
        {
            AdaptedObject.RightClickDoc = argValue is not null ? argValue.ToClass<SourceDocument>() : null;
        }
        public IWSM_ComponentStructure GetRightClickCompStructure()
        {
            IWSM_ComponentStructure cStructures;
            BasicUtils.ObjectSupports(AdaptedObject.RightClickCompStructure, out cStructures);
            return cStructures;
        }
        public void SetRightClickCompStructure(IWSM_ComponentStructure argValue)
        {
            AdaptedObject.RightClickCompStructure = argValue is not null ? argValue.ToClass<ComponentStructure>() : null;
        }
        public IWSM_Configuration GetRightClickConfiguration()
        {
            IWSM_Configuration config;
            BasicUtils.ObjectSupports(AdaptedObject.RightClickConfiguration, out config);
            return config;
        }
        public void SetRightClickConfiguration(IWSM_Configuration argValue)
        {
            AdaptedObject.RightClickConfiguration = argValue is not null ? argValue.ToClass<Configuration>() : null;
        }
        public IWSM_Document GetCurrentDocument()
        {
            IWSM_Document doc;
            BasicUtils.ObjectSupports(AdaptedObject.CurrentDocument(), out doc);
            return doc;
        }
        public IServerDocument ServerDocument()
        {
            return AdaptedObject.ServerDocument();
        }
        /// <summary>
        /// Unlike GetCurrentDocument, which reads the workspace's own current document, this asks
        /// the workspace for the document the client considers current.
        /// </summary>
        public IWSM_Document GetCurrentDocumentAccordingToClient()
        {
            IWSM_Document doc;
            BasicUtils.ObjectSupports(AdaptedObject.GetCurrentDocumentAccordingToClient(), out doc);
            return doc;
        }
        public string GetCurrentDocumentPathAccordingToClient()
        {
            return AdaptedObject.GetCurrentDocumentPathAccordingToClient();
        }
        public bool IsManuallyGenerated()
        {
            return AdaptedObject.IsManuallyGenerated();
        }
        public void SetManuallyGenerated(bool argManuallyGenerated)
        {
            AdaptedObject.SetManuallyGenerated(argManuallyGenerated);
        }
        /// <summary>
        /// argKind is cast to int and used as an index into PanelForms. GetPanelViews uses the same
        /// indexing on PanelViews.
        /// </summary>
        public IWSM_WorkspacePanelForm GetPanelForm(TPanelKind argKind)
        {
            return AdaptedObject.PanelForms[(int)argKind];
        }
        /// <summary>
        /// Reads InternalCurrentProject, a separate workspace property from the CurrentProject used
        /// by DM_GetCurrentProject.
        /// </summary>
        public IWSM_Project InternalCurrentProject()
        {
            IWSM_Project project;
            BasicUtils.ObjectSupports(AdaptedObject.InternalCurrentProject, out project);
            return project;

        }
        public IWSM_WorkspaceForm WorkspaceForm()
        {
            return AdaptedObject.WorkspaceForm();
        }
        public IMessageView MessageListForm()
        {
            return AdaptedObject.MessageListForm();
        }
        public IOutputView OutputForm()
        {
            return AdaptedObject.OutputForm();
        }
        public IReferenceDesignManager ReferenceDesignManager()
        {
            return AdaptedObject.ReferenceDesignManager;
        }
        public void Initialize()
        {
            AdaptedObject.Initialize();
        }
        public void NotifyWorkspace(int argCode, IWSM_DMObject argConnective)
        {
            // A null connective is passed on as null rather than converted.
            AdaptedObject.NotifyWorkspace(argCode, argConnective is not null ? argConnective.ToClass<Connective>() : null);
        }
        /// <summary>
        /// argProject must not be null. It is matched to the workspace by its full path, and a
        /// project not open under that path yields false without asking the workspace.
        /// </summary>
        public bool CanSetAsCurrentProject(IWSM_Project argProject)
        {
            Project prj = AdaptedObject.GetProjectFromPath(argProject.DM_ProjectFullPath());

            return prj is not null && AdaptedObject.CanSetAsCurrentProject(prj);
        }
        public IWSM_Project GetProjectFromGUID(string argGUID)
        {
            IWSM_Project guidProject;
            BasicUtils.ObjectSupports(AdaptedObject.GetProjectFromGUID(argGUID), out guidProject);
            return guidProject;
        }
        public IWSM_Project GetProjectFromPath(string argProjectPath)
        {
            IWSM_Project path;
            BasicUtils.ObjectSupports(AdaptedObject.GetProjectFromPath(argProjectPath), out path);
            return path;
        }
        /// <summary>
        /// Unlike DM_CloseProject, the project tree is not closed here. A path with no open project
        /// returns without change.
        /// </summary>
        public void RemoveProject(string argProjectFullPath)
        {
            Project adapter = AdaptedObject.GetProjectFromPath(argProjectFullPath);

            if (adapter is null)
                return;

            AdaptedObject.RemoveProject(adapter);
        }

        /// <summary>
        /// Matching is by full path, so the index is that of the workspace project opened under
        /// that path.
        /// </summary>
        public int IndexOfProject(IWSM_Project argProject)
        {
            Project adapter = AdaptedObject.GetProjectFromPath(argProject.DM_ProjectFullPath());

            return AdaptedObject.OpenProjectList.IndexOf(adapter);
        }
        /// <summary>
        /// Both projects are resolved by their full paths, and the results go to the workspace even
        /// if a lookup comes back null.
        /// </summary>
        public bool MoveProject(IWSM_Project argSourceProject, IWSM_Project argTargetProject)
        {
            Project srcProject = AdaptedObject.GetProjectFromPath(argSourceProject.DM_ProjectFullPath());
            Project tgtProject = AdaptedObject.GetProjectFromPath(argTargetProject.DM_ProjectFullPath());

            return AdaptedObject.MoveProject(srcProject, tgtProject);
        }
        public bool ProjectIsOwned(IWSM_Project argProject)
        {
            Project adapter = AdaptedObject.GetProjectFromPath(argProject.DM_ProjectFullPath());

            return AdaptedObject.ProjectIsOwned(adapter);
        }
        /// <summary>
        /// Unlike the members around it, this one converts with ToClass instead of a path lookup,
        /// so a null argument reaches the workspace as null.
        /// </summary>
        public bool ProjectIsValid(IWSM_Project argProject)
        {
            return AdaptedObject.ProjectIsValid((Project)(argProject is not null ? argProject.ToClass<Project>() : null));
        }
        public INavigationHighlighter GetNavigationHighlighterForProject(IProject argProject)
        {
            return AdaptedObject.GetNavigationHighlighterForProject(argProject);
        }

        /// <summary>
        /// The document is matched by its full path, leaving out missing documents.
        /// </summary>
        public bool DocumentIsGlobalControlPanel(IWSM_Document argDocument)
        {
            SourceDocument sourceDocument = AdaptedObject.GetDocumentFromPath(argDocument.DM_FullPath(), false);

            return AdaptedObject.DocumentIsGlobalControlPanel(sourceDocument);
        }
        /// <summary>
        /// These document checks forward the raw path string; no document lookup happens in the
        /// adapter.
        /// </summary>
        public bool DocumentIsProjectRelease(string argDocumentPath)
        {
            return AdaptedObject.DocumentIsProjectRelease(argDocumentPath);
        }
        public bool DocumentIsControlPanel(string argDocumentPath)
        {
            return AdaptedObject.DocumentIsControlPanel(argDocumentPath);
        }
        public bool DocumentIsEditableControlPanel(string argDocumentPath)
        {
            return AdaptedObject.DocumentIsEditableControlPanel(argDocumentPath);
        }
        public bool DocumentIsLayerStack(string argDocumentPath)
        {
            return AdaptedObject.DocumentIsLayerStack(argDocumentPath);
        }
        public bool DocumentIsProject(string argDocumentPath)
        {
            return AdaptedObject.DocumentIsProject(argDocumentPath);
        }

        /// <summary>
        /// Copies the extensions into a new string list in the same order. A null result from the
        /// workspace gives an empty list rather than null.
        /// </summary>
        public IStrings GetDependentDocumentExtensionBySourceKind(string argSourceDocKind)
        {
            List<string> resultList = AdaptedObject.GetDependentDocumentExtensionBySourceKind(argSourceDocKind);

            DXP.TStringList outStrings = new DXP.TStringList();

            if (resultList is not null)
            {
                for (int i = 0, moq = resultList.Count; i < moq; i++)
                {
                    outStrings.Add(resultList[i]);
                }
            }

            return outStrings;
        }
        public void AddRecentDocument(string argDocumentPath, bool argOpened)
        {
            AdaptedObject.AddRecentDocument(argDocumentPath, argOpened);
        }
        public void AddProjectsToRecentDocumentsList()
        {
            AdaptedObject.AddProjectsToRecentDocumentsList();
        }

        public IServerView FindServerView(TPanelKind argKind)
        {
            return AdaptedObject.FindServerView(argKind);
        }
        public void ServerViewRemoving(IServerView argView)
        {
            AdaptedObject.ServerViewRemoving(argView);
        }
        public IServerView GetPanelViews(TPanelKind argKind)
        {
            return AdaptedObject.PanelViews[(int)argKind];
        }
        public void ClearModified()
        {
            AdaptedObject.ClearModified();
        }
        public void SetModified()
        {
            AdaptedObject.SetModified();
        }
        public void SaveAllToBackup()
        {
            AdaptedObject.SaveAllToBackup();
        }

        public void HandleNotification(INotification argNotification)
        {
            AdaptedObject.HandleNotification(argNotification);
        }

        public void HandleApplicationIdle()
        {
            AdaptedObject.HandleApplicationIdle();
        }

        public void Export_ToFile(string argFileName)
        {
            AdaptedObject.Export_ToFile(argFileName);
        }

        public void Import_FromFile(string argFileName, bool argRestoreState)
        {
            AdaptedObject.Import_FromFile(argFileName, argRestoreState);
        }

        public IWSM_Project CreateProject(TWorkspaceObjectId argnObjectId, IServerDocument argServerDocument, bool argShow)
        {
            IWSM_Project returnProject;
            BasicUtils.ObjectSupports(AdaptedObject.CreateProject(argnObjectId, argServerDocument, argShow), out returnProject);
            return returnProject;
        }

        public void CreateNewProject(string argProjectKind)
        {
            AdaptedObject.CreateNewProject(argProjectKind);
        }

        public void CreateNewDocumentExt(string argDocumentKind)
        {
            AdaptedObject.CreateNewDocumentExt(argDocumentKind);
        }

        public void LoadFromLastWorkspaceFolder()
        {
            AdaptedObject.LoadFromLastWorkspaceFolder();
        }

        public void SaveInLastWorkspaceFolder()
        {
            AdaptedObject.SaveInLastWorkspaceFolder();
        }

        public void OpenWorkspaceDocuments()
        {
            AdaptedObject.OpenWorkspaceDocuments();
        }

        public void ApplicationShutdownStarted()
        {
            AdaptedObject.ApplicationShutdownStarted();
        }

        public void ApplicationShutdownCancel()
        {
            AdaptedObject.ApplicationShutdownCancel();
        }

        public void RemoveSubProjectForComponentStructure(IWSM_ComponentStructure argCompStructure)
        {
            AdaptedObject.RemoveSubProjectForComponentStructure(argCompStructure is not null ? argCompStructure.ToClass<ComponentStructure>() : null);
        }

        public void SetSubProjectForComponentStructure(IWSM_ComponentStructure argCompStructure)
        {
            AdaptedObject.SetSubProjectForComponentStructure(argCompStructure is not null ? argCompStructure.ToClass<ComponentStructure>() : null);
        }

        public void SetSubProjectForComponentStructureByFileName(IWSM_ComponentStructure argCompStructure, string argFileName)
        {
            AdaptedObject.SetSubProjectForComponentStructureByFileName(argCompStructure is not null ? argCompStructure.ToClass<ComponentStructure>() : null, DXP.StringUtils.Unnull(argFileName));
        }

        public void SetContextParameter(string argName, string argValue)
        {
            AdaptedObject.SetContextParameter(DXP.StringUtils.Unnull(argName), DXP.StringUtils.Unnull(argValue));
        }

        /// <summary>
        /// Unlike SetContextParameter, the name is passed on without going through Unnull.
        /// </summary>
        public void DeleteContextParameter(string argName)
        {
            AdaptedObject.DeleteContextParameter(argName);
        }

        public void BuildAllProjects()
        {
            AdaptedObject.BuildAllProjects();
        }

        public void CompileAllProjects()
        {
            AdaptedObject.CompileAllProjects();
        }

        public void CompileAbortAllProjects()
        {
            AdaptedObject.CompileAbortAllProjects();
        }

        public void RegisterNotificationHandler(INotificationHandler argHandler)
        {
            AdaptedObject.RegisterNotificationHandler(argHandler);
        }

        public void UnregisterNotificationHandler(INotificationHandler argHandler)
        {
            AdaptedObject.UnregisterNotificationHandler(argHandler);
        }

        /// <summary>
        /// Pause and Resume are forwarded separately, so a caller has to pair them itself.
        /// </summary>
        public void PauseRenameNotificationHandling()
        {
            AdaptedObject.PauseRenameNotificationHandling();
        }

        public void ResumeRenameNotificationHandling()
        {
            AdaptedObject.ResumeRenameNotificationHandling();
        }

        /// <summary>
        /// The IWSM counterpart of DM_GetDocumentFromPath, but without the board-project
        /// substitution: the workspace's own document for the path is converted as it is.
        /// </summary>
        public IWSM_Document DM_GetDocumentFromPath_WSM(string argDocumentPath)
        {
            IWSM_Document document;
            BasicUtils.ObjectSupports(AdaptedObject.GetDocumentFromPath(argDocumentPath, false), out document);
            return document;
        }

        public void SourceObjectDestroyed(object aObject)
        {
            AdaptedObject.SourceObjectDestroyed(aObject);
        }
        #endregion



        public IWSM_Project GetParentProject(String argProjectPath)
        {
            CheckObject("");
            IWSM_Project returnValue;
            BasicUtils.ObjectSupports(AdaptedObject.GetParentProject(argProjectPath), out returnValue);
            return returnValue;
        }

        /// <summary>
        /// Add, Remove and Get delegate to this adapter's own ObjectMapper. A key from Add is only
        /// meaningful to the same instance.
        /// </summary>
        public int Add(object argnObject)
        {
            return objectMapper.Add(argnObject);
        }

        public void Remove(int argKey)
        {
            objectMapper.Remove(argKey);
        }

        public object Get(int argKey)
        {
            return objectMapper.Get(argKey);
        }

        /// <summary>
        /// Decides whether the focused document should come from a DDM project. The schematic kinds
        /// "SCH" and "ESD" are checked against a board project, and the two harness drawing kinds
        /// against a harness project. Returns true only when such a project is found, with
        /// resultDocument set to that project's document for the same full path. Other kinds, or a
        /// document without a project, return false with resultDocument null.
        /// </summary>
        private bool GetFocusedDocument(SourceDocument sourceDocument, out IDocument resultDocument)
        {
            resultDocument = null;
            var found = false;
            var docKind = sourceDocument.DocumentKind();

            // Need to check if the schematic belongs to a DDM board.
            // If so, return appropriate schematic document
            if ((DXP.StringUtils.SameText(docKind, "SCH") || DXP.StringUtils.SameText(docKind, "ESD")) && sourceDocument.Project is not null)
            {
                // The document's project is cast to the Project class, which the lookup helper
                // takes.
                Project prjAdapter = (Project)sourceDocument.Project;
                IDDMBoardProject boardProject = null;

                if (AdapterUtils.TryGetDDMBoardProject(prjAdapter, ref boardProject))
                {
                    found = true;
                    resultDocument = boardProject.GetDocumentByPath(sourceDocument.FullPath);
                }
            }
            else if ((DXP.StringUtils.SameText(docKind, "HarnessWiringDiagram") || DXP.StringUtils.SameText(docKind, "HarnessLayoutDrawing")) && sourceDocument.Project is not null)
            {
                // same goes for harness
                Project prjAdapter = (Project)sourceDocument.Project;
                IDDMHarnessProject harnessProject = null;

                if (AdapterUtils.TryGetDDMHarnessProject(prjAdapter, ref harnessProject))
                {
                    found = true;
                    resultDocument = harnessProject.GetDocumentByPath(sourceDocument.FullPath);
                }
            }
            return found;
        }

        /// <summary>
        /// Used by DM_GetDocumentFromPathIncludingMissing. aIncludeMissing goes to the workspace
        /// lookup, and then the same "SCH" board substitution as in DM_GetDocumentFromPath is
        /// applied.
        /// </summary>
        private IDXPDocument GetDocumentFromPath(string aDocumentPath, bool aIncludeMissing)
        {
            SourceDocument sourceDoc = AdaptedObject.GetDocumentFromPath(aDocumentPath, aIncludeMissing);
            IDXPDocument document;
            BasicUtils.ObjectSupports(sourceDoc, out document);
            if (sourceDoc is not null && sourceDoc.Project is not null && (DXP.StringUtils.SameText(sourceDoc.DocumentKind(), "SCH")))
            {
                // Need to check if the schematic belongs to a DDM board.
                // If so, return appropriate schematic document
                Project prjAdapter = (Project)sourceDoc.Project;
                IDDMBoardProject boardProject = null;

                if (AdapterUtils.TryGetDDMBoardProject(prjAdapter, ref boardProject))
                {
                    document = (IDXPDocument)boardProject.GetDocumentByPath(aDocumentPath);
                }
            }
            return document;
        }

        /// <summary>
        /// The embedded-memory members answer with fixed values: false for every check, null from
        /// CreateEmbeddedMemories, empty toolchain names, and no action for the configure, erase
        /// and update calls.
        /// </summary>
        public bool ConfigureComponent(ISch_Component argComponent, TMemoryFlattenType argTarget) => false;

        public void ConfigureEmbeddedProject(ISch_Component argComponent)
        {
        }

        public IEmbeddedMemories CreateEmbeddedMemories(TMemoryFlattenType argTarget) => null;

        public bool EmbeddedProjectHasExistingMemoryConfiguration(IProject argEmbeddedProject) => false;

        public void EraseEmbeddedProjectMemoryConfiguration(IProject argEmbeddedProject)
        {
        }

        public string GetToolchainNameFromEmbeddedProject(IProject argEmbeddedProject) => String.Empty;

        public string GetToolchainNameFromSchLibRef(string argSchLibRef) => String.Empty;

        public bool IsDefinedSchLibRef(string argLibRef) => false;

        public void UpdateComponentBuses(ISch_Component argProcessor)
        {
        }

        public void AutoConfigureOpenBusProcessor(IOpenBus_Component argProcessor)
        {
        }

        /// <summary>
        /// The memory downloader members likewise return false for every project and device.
        /// </summary>
        public bool DownloadProgramMemory(IProject argEmbeddedProject, INexusDevice argNexusDevice) => false;

        public bool SetupProgramMemory(IProject argEmbeddedProject, INexusDevice argNexusDevice) => false;

        /// <summary>
        /// DateTime.MinValue converts to 0.0 with ToOADate, so every project reports the same
        /// newest file time.
        /// </summary>
        public double GetNewestFileDateTime(IProject argEmbeddedProject) => DateTime.MinValue.ToOADate();

        public bool VerifyProgramMemory(IProject argEmbeddedProject, INexusDevice argNexusDevice) => false;
    }
}
