/*
 * Provides the shared base for a schematic server document, leaving subclasses to implement most
 * editing, commenting, cross-probe and licensing operations as abstract members. The constructor
 * stores the shared TemplatesHolder and creates the view-only indicator widget. When a GUI is
 * present, it also registers view and system notification handlers, and both are unregistered when
 * the workspace closes. The template members merge the holder's local and server template lists
 * with the template GUIDs stored on the document, then apply choices through the disposable
 * ISchTemplates wrapper. The object-ordering commands loop on interactive location picks and wrap
 * each move in begin/end modify broadcasts before flushing undo.
 */
using static Basic.DotNetHelpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Sch.Base.Settings;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.Editor;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.DataModel.Utils;
using Basic;
using DXP;
using Rt_Comments.Interfaces;
using RT_ClientServerInterface;
using RT_GeometryMaker;
using RT_InterfaceListAdapter;
using RT_LogicalDocument;
using RT_Workspace;
using Rt_Schematic;
using rt_basic;
using SCHInterfaces;
using Consts = global::Rt_Schematic.Consts;

namespace Melnotro.Sch.Layer2Base.ServerDocument
{
    public abstract partial class SchServerDocumentBase : HighlightedDocument, ISCHDocumentCommands, ISCH_DocumentInterface, ICommentedDocument2, IReleaseResources, IGeometryExporter, IUndoRedoSupport, IPreviewableDocument, IECO, ISchObjectHighlighter, ILogicalDocument, IServerDocumentSaveStatusSupport
    {
        #region Consts&Private fields

        private const string TemplateSourceGeneral = "General";
        /// <summary>
        /// Matched case-insensitively against the TemplateSource parameter in
        /// ChangeCurrentTemplate, where only the Local and Server values lead to an action.
        /// </summary>
        private const string TemplateSourceLocal = "Local";
        private const string TemplateSourceProject = "Project";
        private const string TemplateSourceServer = "Server";

        /// <summary>
        /// Offsets of the fixed entries that follow the local templates in a local _Path_ index:
        /// with 3 local templates, index 3 is browse, 4 is the separator (no action) and 5 opens
        /// the template folder preferences.
        /// </summary>
        private const int ChangeTemplateIndexBrowse = 0;
        private const int ChangeTemplateIndexSeparator = 1;
        private const int ChangeTemplateIndexManageFolder = 2;
        private const int ChangeTemplateConstCommands = 3;

        /// <summary>
        /// Passed to each ObjectAligner, so alignment commands run through this document's command
        /// manager.
        /// </summary>
        private readonly EngineObjectsCommandManager commandManager = new EngineObjectsCommandManager();

        /// <summary>
        /// Shared template cache supplied by the constructor; its Loaded* flags let
        /// RefreshTemplatesList skip lists that are already loaded.
        /// </summary>
        private readonly TemplatesHolder templatesHolder;

        /// <summary>
        /// Both handlers stay null in no-GUI mode, which is why the workspace-closed branch
        /// null-checks them before unregistering.
        /// </summary>
        private readonly INotificationHandler viewHandler;
        private readonly INotificationHandler systemHandler;

        private readonly List<DatasheetVault> datasheetList = new List<DatasheetVault>();
        protected ISchDocument SchDocument { get; set; }
        protected IUndoRedo UndoRedo { get; set; }
        protected IRobotManager RobotManager { get; }
        protected ComWrapper<IMiniViewerManager> MiniViewerManager { get; set; }
        protected string CurrentPopupCommentThreadId { get; set; }

        protected int ViewOnlyIndicatorWidgetId { get; set; }
        protected ISchematicWidgetView ViewOnlyIndicatorWidgetView { get; set; }

        protected IServerDocumentViewWithWidgets EditorView { get; set; }

        private readonly LocationMark[] locationMarks = new LocationMark[10];

        /// <summary>
        /// Defaults to single-document scope; only GetDocumentScope and SetDocumentScope read or
        /// change it.
        /// </summary>
        private TChosenDocumentScope documentScope = TChosenDocumentScope.eScope_SingleDocument;

        private TCoordRect lastViewRect = RtSchematicExt.EmptyLastZoomRectangle;

        protected abstract string LoadFormatDescription { get; }

        #endregion

        #region Constructor

        protected SchServerDocumentBase(IServerModule serverModule, TemplatesHolder templates, string kind, string fileName)
            : base(serverModule, kind, fileName)
        {
            // Resolved once here and reused by the bring-to-front commands to broadcast begin/end
            // modify events.
            RobotManager = IoCProvider.Resolve<IRobotManager>();

            templatesHolder = templates;
            ViewOnlyIndicatorWidgetView = SchematicDialogsFactory.Instance.CreateViewOnlyIndicatorWidget(this);

            // Notification handlers are wired only when a GUI exists; headless runs get no view or
            // system notifications at all.
            if (!IoCProvider.Resolve<IGlobalSettingsProvider>().GlobalSettings.IsNoGUIMode())
            {
                this.viewHandler = new ViewNotificationHandler(HandleViewNotification);
                // If GlobalVars.Client is null, the handler object is still created but is never
                // registered, so it receives nothing.
                GlobalVars.Client?.RegisterNotificationHandler(this.viewHandler);


                this.systemHandler = new SystemNotificationHandler(HandleSystemNotification);
                GlobalVars.Client?.RegisterNotificationHandler(this.systemHandler);
            }
        }

        #endregion

        #region [Init/Finalize/Load/Save]
        /// <summary>
        /// Display-settings loaded, display-settings changed and license-option changes all go to
        /// the abstract LicensesChanged, so a subclass handles the three codes the same way.
        /// </summary>
        private void HandleViewNotification(IViewNotification notification)
        {
            switch (notification.GetCode())
            {
                case RT_ClientServerInterface.Consts.cDisplaySettingsLoaded:
                case RT_ClientServerInterface.Consts.cDisplaySettingsChanged:
                case RT_ClientServerInterface.Consts.cLicenseOptionsChanged:
                    {
                        LicensesChanged();
                        break;
                    }
                case RT_ClientServerInterface.Consts.cWorkspaceClosed:
                    {
                        // On workspace close this document unregisters both of its handlers, and
                        // it receives no further view or system notifications after that.
                        if (viewHandler != null)
                        {
                            GlobalVars.Client?.UnregisterNotificationHandler(viewHandler);
                        }

                        if (systemHandler != null)
                        {
                            GlobalVars.Client?.UnregisterNotificationHandler(systemHandler);
                        }
                        break;
                    }
                default: break;
            }
        }

        /// <summary>
        /// Forwards only view enabled/disabled codes to the view-only indicator widget; the
        /// null-conditional skips forwarding when no widget was created.
        /// </summary>
        private void HandleSystemNotification(ISystemNotification notification)
        {
            switch (notification.GetCode())
            {
                case RT_ClientServerInterface.Consts.cViewEnabled:
                case RT_ClientServerInterface.Consts.cViewDisabled:
                    {
                        ViewOnlyIndicatorWidgetView?.ReceiveNotification(notification);
                        break;
                    }
                default:
                    break;
            }
        }

        private bool IsCommentingAvailable()
        {
            // Asks the comment service whether comments are available for this document's kind;
            // the out value is discarded, so callers get only the yes/no answer.
            return
                IoCProvider.Resolve<ICommentService>().CommentsFeatureAvailable(GetKind(), out _);
        }

        protected void SendDocumentCreatedNotification()
        {
            SendDocumentNotification(RT_ClientServerInterface.Consts.cDocumentCreated);
        }

        /// <summary>
        /// Broadcasts a document notification carrying this document as its source; when no IClient
        /// is registered the call returns without doing anything.
        /// </summary>
        protected void SendDocumentNotification(int code)
        {
            var client = IoCProvider.ResolveOptional<IClient>();
            if (client == null)
            {
                return;
            }

            var notification = new DocumentNotification(code, this, null);
            client.BroadcastNotification(notification);
        }
        #endregion [Init/Finalize/Load/Save]

        #region Document & GraphicalViews

        public string GetDocumentName()
        {
            return GetFileName();
        }

        //IServerDocument methods
        #region IDocumentRouter

        public virtual int GetLocalWindowKind()
        {
            // Default window kind is 0; subclasses may override this virtual member.
            return 0;
        }

        #endregion

        //~IServerDocument methods

        public IUndoRedo GetUndoRedo()
        {
            return UndoRedo;
        }

        public ISchDocument GetData()
        {
            return SchDocument;
        }

        /// <summary>
        /// Scans the views in index order and returns the first one that is a graphical schematic
        /// view; returns null when there are no views or none qualifies.
        /// </summary>
        public ISCH_GraphicalViewInterface GetFirstGraphicalView()
        {
            var count = GetCount();
            for (var i = 0; i < count; i++)
            {
                if (GetView(i) is ISCH_GraphicalViewInterface graphicalViewInterface)
                {
                    return graphicalViewInterface;
                }
            }

            return null;
        }

        public ISCHFilter_ViewInterface GetFilterView()
        {
            // Returns null when the resolved server module does not implement ISCHServerInterface.
            return
                (IoCProvider.Resolve<IServerModule>() as ISCHServerInterface)?.GetInterface_FilterView();
        }

        #endregion //Document & GraphicalViews

        #region [IData]

        public override ISchDocument GetIData()
        {
            return SchDocument;
        }

        public ISchLib GetISchLibrary()
        {
            // The as-casts make these accessors return null when the document is not a library
            // (here) or not a sheet (below).
            return SchDocument as ISchLib;
        }

        public ISheet GetISchSheet()
        {
            return SchDocument as ISheet;
        }
        /// <summary>
        /// The Wrapped accessors return the same objects as their unwrapped counterparts.
        /// </summary>
        public ISchDocument GetIDataWrapped()
        {
            return SchDocument;
        }

        public ISchLib GetISchLibraryWrapped()
        {
            return SchDocument as ISchLib;
        }

        public ISheet GetISchSheetWrapped()
        {
            return GetISchSheet();
        }

        #endregion //[IData]

        #region Grid

        /// <summary>
        /// Copies the current grid preset for the document's unit system onto the document, and
        /// redraws the view when it is graphical.
        /// </summary>
        public void SetGridToCurrentGridPreset(IServerDocumentView view)
        {
            var currentPresetGrid = Preferences.Instance.GetCurrentGridPreset(SchDocument.GetState_UnitSystem());

            // With no preset for this unit system, nothing is changed and no redraw happens.
            if (currentPresetGrid == null)
            {
                return;
            }

            SchDocument.SetState_SnapGridSize(currentPresetGrid.GetState_SnapGridSize());
            SchDocument.SetState_HotSpotGridSize(currentPresetGrid.GetState_HotspotGridSize());
            SchDocument.SetState_VisibleGridSize(currentPresetGrid.GetState_VisibleGridSize());
            SchDocument.SetState_SnapGridOn(currentPresetGrid.GetState_SnapGridOn());
            SchDocument.SetState_HotSpotGridOn(currentPresetGrid.GetState_HotspotGridOn());
            SchDocument.SetState_VisibleGridOn(currentPresetGrid.GetState_VisibleGridOn());

            // Called after all six grid setters, so the environment is refreshed from the complete
            // new grid state.
            SchDocument.UpdateEnvironmentVariables();

            if (view is ISCH_GraphicalViewInterface graphicalInterface)
            {
                graphicalInterface.Redraw();
            }
        }

        #endregion //Grid

        #region Vaulting
        /// <summary>
        /// Acts only in silent mode (RunSilent equal to True, ignoring case). Any other value
        /// returns false and leaves errorMsg as the caller passed it.
        /// </summary>
        public virtual bool LinkDocumentToReleaseVault(string parametersStr, ref string errorMsg)
        {
            var isProcessed = false;

            var parameters = ParameterUtils.ParseParametersStateString(parametersStr);

            if (parameters.TryGetValue("RunSilent", out var runSilent)
                && StringExtensions.EqualsIgnoreCase("True", runSilent))
            {
                // All three GUIDs are required. If any is missing, errorMsg is set to the
                // invalid-parameters text and the method returns false.
                if (parameters.TryGetValue("VaultGUID", out var vaultGuid)
                    && parameters.TryGetValue("ItemGUID", out var itemGuid)
                    && parameters.TryGetValue("RevisionGUID", out var revisionGuid))
                {
                    // On an internal failure the document is not marked modified and the
                    // subclass's errorMsg is passed back.
                    if (!LinkDocumentToReleaseVaultInternal(vaultGuid, itemGuid, revisionGuid, out errorMsg))
                    {
                        return false;
                    }

                    SetModified(true);

                    isProcessed = true;
                }
                else
                {
                    errorMsg = Resources.InvalidParametersForSilentMode;
                }
            }

            return isProcessed;
        }

        protected abstract bool LinkDocumentToReleaseVaultInternal(string vaultGuid, string itemGuid, string revisionGuid, out string errorMsg);
        #endregion

        #region Reports

        public abstract void CreateLibraryFromProject(IServerDocumentView view, StringBuilder parameters);

        #endregion //Reports

        #region Templates
        /// <summary>
        /// Called after each reorder in the bring-to-front commands, so each move becomes its own
        /// undo step unless group undo is active.
        /// </summary>
        protected abstract void FlushUndoIfNotGroupUndo();

        public void RefreshTemplatesList()
        {
            RefreshTemplatesList(true);
        }

        /// <summary>
        /// With forceRefresh both lists are reloaded. Otherwise only a list whose Loaded flag is
        /// still false is loaded; the parameterless overload always forces.
        /// </summary>
        public void RefreshTemplatesList(bool forceRefresh)
        {
            if (forceRefresh || !templatesHolder.LoadedLocalTemplates)
            {
                templatesHolder.RefreshLocalTemplates(this);
            }

            if (forceRefresh || !templatesHolder.LoadedServerTemplates)
            {
                templatesHolder.RefreshServerTemplates();
            }
        }

        public bool UseTemplatesFromServer()
        {
            // Refreshes only when the server list is empty, then reports whether any server
            // templates exist. A server with no templates is queried again on every call.
            if (templatesHolder.ServerTemplateFilesCount() == 0)
            {
                templatesHolder.RefreshServerTemplates();
            }
            return templatesHolder.ServerTemplateFilesCount() > 0;
        }

        /// <summary>
        /// Copies the holder's local templates in index order into a new interface list.
        /// </summary>
        public IInterfaceList GetLocalTemplates()
        {
            IInterfaceListAdapter result = Factory.CreateInterfaceListAdapter();

            var count = templatesHolder.LocalTemplatesCount();
            for (var i = 0; i < count; i++)
            {
                result.Add(templatesHolder.LocalTemplate(i));
            }

            return result.AsInterfaceList();
        }

        public IInterfaceList GetServerTemplates()
        {
            IInterfaceListAdapter result = Factory.CreateInterfaceListAdapter();
            List<ITemplateInfo> templatesList = GetServerTemplatesList();

            // append the current doc's template version GUID to the end of the list
            // if it's not already in the list that we got from the server
            if (!HasManagedTemplate())
            {
                templatesList.ForEach(templateInfo => result.Add(templateInfo));
                return result.AsInterfaceList();
            }

            // Matches on vault and item GUID only, so an entry for the same template item with a
            // different revision still counts as the document's template.
            ITemplateInfo docTemplate = GetDocTemplateFromList(templatesList);
            string docRevisionGuid = SchDocument.GetTemplateRevisionGUID();

            // The list is adjusted only when the document's template item is missing from the list
            // or is listed at a different revision than the document's stored revision.
            if (docTemplate == null || !string.Equals(docRevisionGuid, docTemplate.ItemRevisionGUID(), StringComparison.OrdinalIgnoreCase))
            {
                ITemplateManager templateManager = IoCProvider.ResolveOptional<IWorkspace>()?.DM_GetTemplateManager();

                // Without a workspace template manager, the server list is returned unmodified.
                if (templateManager == null)
                {
                    templatesList.ForEach(templateInfo => result.Add(templateInfo));
                    return result.AsInterfaceList();
                }

                string docVaultGuid = SchDocument.GetTemplateVaultGUID();

                ITemplateInfo currentTemplateInfo = templateManager.GetServerTemplate(docVaultGuid, docRevisionGuid);

                // If the server has no info for the document's revision, one is built from the
                // GUIDs and HRID stored on the document. In that case any same-item entry already
                // in the list is kept.
                if (currentTemplateInfo == null)
                {
                    currentTemplateInfo = templateManager.CreateServerTemplate(TTemplateKind.tkSchematic, docVaultGuid, SchDocument.GetTemplateItemGUID(), docRevisionGuid, SchDocument.GetTemplateRevisionHRID());
                }
                else if (docTemplate != null)
                {
                    // Replaces the same-item entry at another revision with the server's info for
                    // the document's revision, so that item appears once.
                    templatesList.Remove(docTemplate);
                }

                templatesList.Add(currentTemplateInfo);
                // Re-sorts after appending, so the added entry takes its sorted place rather than
                // staying last.
                templatesHolder.SortTemplateInfoList(templatesList);
            }

            templatesList.ForEach(templateInfo => result.Add(templateInfo));
            return result.AsInterfaceList();
        }

        public void ClearTemplate(bool silent)
        {
            // GetTemplates returns a disposable wrapper; the using block releases it after the
            // single call.
            using (var templates = GetTemplates())
            {
                templates.Value.DoRemoveTemplate(this, silent);
            }
        }

        public void SetTemplateFromFile(string fileName, bool silent)
        {
            using (var templates = GetTemplates())
            {
                // Silent mode selects the quick update action and suppresses prompts. Otherwise
                // the non-quick update action is used.
                templates.Value.DoSetTemplateFileNameParams(this, "FileName=" + fileName, silent ? TTemplateUpdateAction.cTemplateUpdateQuick : TTemplateUpdateAction.cTemplateUpdate_DoNotUpdateQuick, silent);
            }
        }

        public void SetTemplateFromVault(string hrid)
        {
            using (var templates = GetTemplates())
            {
                // The HRID is passed in the file-name argument of DoSetTemplateFileName.
                templates.Value.DoSetTemplateFileName(this, hrid);
            }
        }

        /// <summary>
        /// Returns a disposable wrapper around the templates interface; every caller here disposes
        /// it with a using block.
        /// </summary>
        protected abstract ComWrapperExt<ISchTemplates> GetTemplates();

        #endregion

        #region Set/Choose/Select/Search Objects

        protected abstract void SelectObjectsInside(TLocation location, ISCH_DocumentInterface document, IServerDocumentView view, bool endAnalyticsTracking);

        public rt_basic.TChosenDocumentScope GetDocumentScope()
        {
            return documentScope;
        }

        public void SetDocumentScope(rt_basic.TChosenDocumentScope value)
        {
            documentScope = value;
        }

        public abstract void SetActiveCommentThreadShowPopup(string threadId, int posX, int posY);

        public abstract void SetActiveCommentThread(string threadId, bool showPopup);

        #endregion //Set/Choose/Select/Search Objects

        #region Titles and pasting objects
        protected abstract bool IsFunctionalityLicenseLevelFull();
        protected abstract bool ConfirmUserSelectedLockedObj(ISchDocument schDocument);
        protected abstract ComWrapperExt<ISchClipboardWrapper> ClipboardRing_AddSchClipboard();
        #endregion //Titles and pasting objects

        #region CrossProbe
        public abstract void CrossProbeChoose(IServerDocumentView view, StringBuilder parameters);

        protected abstract bool CrossProbeNotifyForErcObjectsInternal(string uniqueId, Dictionary<string, string> parametersMap, bool isLogicalSignal, string targetFileName);

        #endregion //CrossProbe

        protected abstract void RunProjectSystemParametersManager(ISchDocument schDocument);

        #region FilterSelect
        public abstract void FilterSelect(IServerDocumentView view, StringBuilder parameters);

        protected abstract void Document_FilterSelect(ISCHFilter_ViewInterface filterViewInterface, string parameters, ref bool enabled, ref bool @checked, ref bool visible, ref string captionStr);

        #endregion //FilterSelect

        protected abstract bool GetXYLocationDialog(string prompt, TUnit unit, ref int xLocation, ref int yLocation);

        protected abstract bool ChooseDistance(ISCH_GraphicalViewInterface graphicalViewInterface);

        #region Location

        public void AlignObjects(IServerDocumentView view, StringBuilder parameters)
        {
            // Alignment is skipped on a non-editable document and when the server module is not a
            // schematic server.
            if (!SchDocument.GetState_IsEditable())
            {
                return;
            }

            if (!(GetServerModule() is ISCHServerInterface sch)) return;

            var aligner = new ObjectAligner(SchDocument, commandManager, sch);

            var parameterValues = ParameterUtils.ParseParametersStateString(parameters.ToString());
            // Action values are compared ignoring case, so Action=grid runs AlignObjectsOnGrid. A
            // missing or unrecognized Action falls through to AlignObjects, the same as
            // Action=Dialog.
            if (parameterValues.TryGetValue("Action", out var alignType))
            {
                if (alignType.EqualsIgnoreCase("Top"))
                {
                    aligner.AlignTop();
                    return;
                }

                if (alignType.EqualsIgnoreCase("Bottom"))
                {
                    aligner.AlignBottom();
                    return;
                }

                if (alignType.EqualsIgnoreCase("Left"))
                {
                    aligner.AlignLeft();
                    return;
                }

                if (alignType.EqualsIgnoreCase("Right"))
                {
                    aligner.AlignRight();
                    return;
                }

                if (alignType.EqualsIgnoreCase("CenterHorizontal"))
                {
                    aligner.AlignCenterHorizontal();
                    return;
                }

                if (alignType.EqualsIgnoreCase("CenterVertical"))
                {
                    aligner.AlignCenterVertical();
                    return;
                }

                if (alignType.EqualsIgnoreCase("SpaceEquallyHorizontal"))
                {
                    aligner.AlignSpaceEquallyHorizontal();
                    return;
                }

                if (alignType.EqualsIgnoreCase("SpaceEquallyVertical"))
                {
                    aligner.AlignSpaceEquallyVertical();
                    return;
                }

                if (alignType.EqualsIgnoreCase("Dialog"))
                {
                    aligner.AlignObjects();
                    return;
                }

                if (alignType.EqualsIgnoreCase("Grid"))
                {
                    aligner.AlignObjectsOnGrid();
                    return;
                }
            }

            aligner.AlignObjects();
        }

        public void BringObjectToFront(IServerDocumentView view, StringBuilder parameters)
        {
            if (!(view is ISCH_GraphicalViewInterface graphicalViewInterface))
            {
                return;
            }

            var loc = new TLocation();

            // Repeats until the user cancels the location pick, so several objects can be brought
            // forward in one command.
            while (ChooseLocation(graphicalViewInterface, Resources.ChooseObjectToBringToFront, ref loc))
            {
                var hitTest = CreateAccessibleHitTest(loc);
                var hitObject = hitTest.GetObject_AskUserIfAmbiguous();
                // Stops when nothing is hit or when the hit is the document itself, which has no
                // owner list to be moved within.
                if (hitObject == null || DocumentUtils.IsDocumentObjectId(hitObject.GetState_ObjectId()))
                {
                    break;
                }

                // Begin/end modify broadcasts bracket the move; the finally block sends ENDMODIFY
                // even if the move throws.
                RobotManager.SendMessage(hitObject, Consts.c_BroadCast, SchEventId.SCH_EV_BEGINMODIFY, Consts.c_NoEventData);

                try
                {
                    // An object inside a container is moved to the end of that container's list; a
                    // top-level object is moved within the document's own list.
                    if (hitObject.GetState_Container() != null)
                    {
                        hitObject.GetState_Container().MoveObjectToEnd(hitObject);
                    }
                    else
                    {
                        SchDocument.MoveObjectToEnd(hitObject);
                    }
                }
                finally
                {
                    RobotManager.SendMessage(hitObject, Consts.c_BroadCast, SchEventId.SCH_EV_ENDMODIFY, Consts.c_NoEventData);
                }

                // After the move the object's size is recomputed and it is repainted. Undo is then
                // flushed before the container is invalidated.
                hitObject.SetState_xSizeySize();
                hitObject.GraphicallyInvalidate();
                FlushUndoIfNotGroupUndo();
                InvalidateContainer(hitObject);
            }
        }

        public void BringObjectToFrontOf(IServerDocumentView view, StringBuilder parameters)
        {
            if (!(view is ISCH_GraphicalViewInterface graphicalViewInterface))
            {
                return;
            }

            var loc = new TLocation();

            // Each pass takes two picks: the object to move, then the reference object it is
            // placed behind in the owning list.
            while (ChooseLocation(graphicalViewInterface, Resources.ChooseObjectToBringToFront, ref loc))
            {
                var hitTest = CreateAccessibleHitTest(loc);

                var hitObject = hitTest.GetObject_AskUserIfAmbiguous();

                // An empty first pick ends the whole command (return, not break).
                if (hitObject == null)
                {
                    return;
                }

                // Cancelling the second pick skips the move and loops back to ask for a new first
                // object.
                if (ChooseLocation(graphicalViewInterface, Resources.ChooseObjectToBringToFrontOf, ref loc))
                {
                    hitTest = CreateAccessibleHitTest(loc);

                    var hitObjectReference = hitTest.GetObject_AskUserIfAmbiguous();

                    // An empty reference pick or choosing the same object as both ends the command
                    // without moving anything.
                    if (hitObjectReference == null || ReferenceEquals(hitObject, hitObjectReference))
                    {
                        return;
                    }

                    RobotManager.SendMessage(hitObject, Consts.c_BroadCast, SchEventId.SCH_EV_BEGINMODIFY, Consts.c_NoEventData);

                    try
                    {
                        if (hitObject.GetState_Container() != null)
                        {
                            hitObject.GetState_Container().MoveObjectBehindReference(hitObject, hitObjectReference);
                        }
                        else
                        {
                            SchDocument.MoveObjectBehindReference(hitObject, hitObjectReference);
                        }
                    }
                    finally
                    {
                        RobotManager.SendMessage(hitObject, Consts.c_BroadCast, SchEventId.SCH_EV_ENDMODIFY, Consts.c_NoEventData);
                    }

                    InvalidateContainer(hitObject);
                    FlushUndoIfNotGroupUndo();
                }
            }
        }

        protected abstract bool ChooseRectangleInteractively(ISCH_GraphicalViewInterface graphicalViewInterface, ref TCoordRect rect, string chooseFirstCorner, string chooseSecondCorner);

        #endregion //Location

        #region Visibility

        /// <summary>
        /// A FileName parameter applies that template directly. A numeric _Path_ with a
        /// TemplateSource then picks a local or server entry, and both steps can run in one call.
        /// </summary>
        public virtual void ChangeCurrentTemplate(IServerDocumentView view, StringBuilder parameters)
        {
            using (var templates = GetTemplates())
            {
                var paramString = parameters.ToString();
                var paramsDict = ParameterUtils.ParseParametersStateString(paramString);
                if (paramsDict.TryGetValue("FileName", out var fileName))
                {
                    var silent = false;
                    if (paramsDict.TryGetValue("Silent", out var silentStr))
                    {
                        // TryParse leaves silent false for text it cannot parse, for example yes,
                        // so the non-quick interactive update is used.
                        Boolean.TryParse(silentStr, out silent);
                    }

                    templates.Value.DoSetTemplateFileNameParams(this, paramString, silent ? TTemplateUpdateAction.cTemplateUpdateQuick : TTemplateUpdateAction.cTemplateUpdate_DoNotUpdateQuick, silent);
                }

                // Without a numeric _Path_, or without a TemplateSource, only the FileName step
                // (if any) takes effect.
                if (!paramsDict.TryGetValue("_Path_", out var pathStr) || !Int32.TryParse(pathStr, out var index))
                {
                    return;
                }

                if (!paramsDict.TryGetValue("TemplateSource", out var source))
                {
                    return;
                }

                if (TemplateSourceLocal.Equals(source, StringComparison.OrdinalIgnoreCase))
                {
                    var localTemplatesCount = templatesHolder.LocalTemplatesCount();

                    // Indexes below the local count select that local template by its full file
                    // name, non-silently.
                    if (index < localTemplatesCount)
                    {
                        var templateInfo = templatesHolder.LocalTemplate(index);
                        templates.Value.DoSetTemplateFileNameParams(this, "FileName=" + templateInfo.FullFileName(), TTemplateUpdateAction.cTemplateUpdate_DoNotUpdateQuick, false);

                        return;
                    }

                    // Rebases the index onto the fixed entries after the local templates; the
                    // separator and any higher offset do nothing.
                    index -= localTemplatesCount;

                    switch (index)
                    {
                        case ChangeTemplateIndexBrowse:
                            templates.Value.DoSetTemplateFileNameParams(this, paramString, TTemplateUpdateAction.cTemplateUpdate_DoNotUpdateQuick, false);
                            break;

                        case ChangeTemplateIndexManageFolder:
                            // Opens the Templates page of the workspace preferences instead of
                            // applying a template.
                            DXP.Utils.MessageRouterSendCommandToModule("Client:SetupPreferences", "Server=WorkspaceManager|PageName=Templates", null);
                            break;

                        default:
                            break;
                    }

                    return;
                }

                if (TemplateSourceServer.Equals(source, StringComparison.OrdinalIgnoreCase))
                {
                    // A server index is passed straight to the holder's server template file list,
                    // without the local-count rebasing used above.
                    templates.Value.DoSetTemplateFileName(this, templatesHolder.ServerTemplateFile(index));
                }
            }
        }

        #endregion // Visibility

        protected abstract ISchHitTest HitTestForUnmanagedSchComponents(IServerDocumentView view);

        # region Templates

        protected abstract void StartReviewProcess(string projectGuid, ISCH_DocumentInterface documentInterface, string threadId, StringBuilder parametersString);

        protected abstract ICommentThreadGraphical DoCreateCommentThread(ISCH_GraphicalViewInterface graphicalViewInterface, string projectGuid, string documentUniqueId,out long elapsedMilliseconds);

        public abstract void SelectionFilter(IServerDocumentView view, StringBuilder parameters);

        /// <summary>
        /// Copies the server templates into a new list while the holder's server lock is held. The
        /// finally block releases the lock even if reading throws.
        /// </summary>
        private List<ITemplateInfo> GetServerTemplatesList()
        {
            var templatesList = new List<ITemplateInfo>();

            templatesHolder.ServerTemplatesLock();
            try
            {
                var count = templatesHolder.ServerTemplatesCount();
                for (var i = 0; i < count; i++)
                {
                    templatesList.Add(templatesHolder.ServerTemplate(i));
                }
            }
            finally
            {
                templatesHolder.ServerTemplatesUnLock();
            }

            // The list is new, so the adds and removes in GetServerTemplates do not change the
            // holder's own collection.
            return templatesList;
        }

        private bool HasManagedTemplate()
        {
            // True only when the vault, item and revision GUIDs are all non-empty; any empty one
            // means the document has no managed template.
            return !(string.IsNullOrEmpty(SchDocument.GetTemplateVaultGUID()) ||
                string.IsNullOrEmpty(SchDocument.GetTemplateItemGUID()) ||
                string.IsNullOrEmpty(SchDocument.GetTemplateRevisionGUID()));
        }

        private ITemplateInfo GetDocTemplateFromList(List<ITemplateInfo> list)
        {
            var vaultGuid = SchDocument.GetTemplateVaultGUID();
            var itemGuid = SchDocument.GetTemplateItemGUID();

            // Returns the first entry matching both GUIDs, ignoring case. A null entry fails the
            // vault comparison and is skipped before ItemGUID is called on it.
            return list.FirstOrDefault(
                listTemplate => vaultGuid.Equals(listTemplate?.VaultGUID(), StringComparison.OrdinalIgnoreCase) &&
                                      itemGuid.Equals(listTemplate.ItemGUID(), StringComparison.OrdinalIgnoreCase));
        }

        protected abstract void QuickReplicateSingleObject(ISCH_DocumentInterface schDocumentInterface, ISCH_GraphicalViewInterface view, IGraphicalObject hitObject);

        protected abstract void MoveCursorForPreferences(IGraphicalObject hitObject, ISCH_GraphicalViewInterface view);

        protected abstract void QuickReplicateSelectedObjects(ISCH_DocumentInterface schDocumentInterface, ISCH_GraphicalViewInterface view);

        protected abstract void ClipboardDragging(TLocation location, ISCH_DocumentInterface schDocumentInterface, ISCH_GraphicalViewInterface view);

        #endregion //Location

        #region Preferences

        #region Key handling
        public abstract void SetChannel(IServerDocumentView view, StringBuilder parameters);
        #endregion //Key handling

        #region Status bar
        protected abstract void Update_StatusBar();
        #endregion //Status bar

        #region Selection memory

        protected abstract void GetSelectionMemoryApplyOptionsFromIni(ref bool zoom, ref bool mask, ref bool select, ref bool clearExisting);

        protected abstract void SelectionMemoryControl();
        #endregion //Selection memory

        #endregion //Preferences

        #region Commands

        public abstract IGraphicalObject PlaceIntegratedComponent(IServerDocumentView view, StringBuilder placementParameters);

        #endregion //Commands

        protected abstract IECO GetECO();

        protected abstract bool IsFunctionalityLicenseLevelViewer();

        protected abstract bool ConfirmUserMovingLockedObject(IGraphicalObject hitObject);

        protected abstract void RunPasteSpecial(ISchClipboard clipboard, ISchDocument schDocument, ISCH_GraphicalViewInterface graphicalInterface);

        /// <summary>
        /// Invoked from HandleViewNotification for display-settings and license-option
        /// notifications.
        /// </summary>
        protected abstract void LicensesChanged();
    }
}
