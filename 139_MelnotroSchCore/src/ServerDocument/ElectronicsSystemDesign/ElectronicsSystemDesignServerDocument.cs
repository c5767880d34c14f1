/*
 * Hosts an electronics system design document in the server. The constructor creates the
 * data-model document through the object factory, makes itself the owner, applies default state,
 * then builds views, undo, the mini viewer and the cross-probe helper before announcing creation.
 * Most overrides forward straight to the shared data-model Helper, passing the document or this
 * server document, and several schematic-sheet commands are empty or return null. FileLoad
 * suspends drawing while it reads, restores state and prepares compiling in finally blocks, and
 * adds the view-only indicator widget only when no exception escapes. Two commands place
 * functional blocks and functional connection lines on a graphical view.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using Melnotro.Sch.Base.Facades;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Router;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.EngineObjects.Utils.Undo;
using Melnotro.Sch.Interfaces;
using Melnotro.Sch.Interfaces.Compilation;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.ServerDocument;
using Basic;
using rt_basic;
using Rt_Comments.Interfaces;
using Rt_Schematic;
using RT_ClientServerInterface;
using RT_SchDataModel;
using RT_Workspace;
using SCHInterfaces;
using ISchTemplates = global::Rt_Schematic.ISchTemplates;
using TFileKind = global::Rt_Schematic.TFileKind;

namespace Melnotro.Sch.Core.ServerDocument.ElectronicsSystemDesign
{
    public class ElectronicsSystemDesignServerDocument : SchServerDocumentBase, IElectronicsSystemDesignDocumentCommands, ISCH_ElectronicsSystemDesignDocumentInterface
    {
        /// <summary>
        /// Created in the constructor over the document and used only to answer ERC cross-probe
        /// notifications.
        /// </summary>
        private readonly CrossProbe crossProbe;

        /// <summary>
        /// Re-types the base property. The getter's as cast yields null when the base holds some
        /// other document kind, which LinkDocumentToReleaseVaultInternal checks before writing.
        /// </summary>
        private ISchElectronicsSystemDesignDocument SchDocument { get => base.SchDocument as ISchElectronicsSystemDesignDocument; set => base.SchDocument = value; }

        /// <summary>
        /// Read from the data-model singleton on every access rather than cached, so each
        /// forwarding method below uses whatever instance the singleton holds at that moment.
        /// </summary>
        private static ISchDataModelHelper Helper { get => DataModel.SchDataModel.Instance.Helper; }

        public ElectronicsSystemDesignServerDocument(IServerModule serverModule, Base.Settings.TemplatesHolder templates, string kind, string fileName)
            : base(serverModule, templates, kind, fileName)
        {
            Highlighter = new ElectronicsSystemDesignHighlighter(this);
            // The document must exist before SetOwner, the default state, CreateViews, the mini
            // viewer and CrossProbe, because each of them takes it or reads it.
            SchDocument = DataModel.EngineObjects.BaseObjects.ObjectsFactory.Instance.CreateObjectById(TObjectId.eElectronicsSystemDesignDocument, 0) as ISchElectronicsSystemDesignDocument;
            SchDocument.SetOwner(this);
            // The default unit system comes from the resolved preferences service, so the
            // preferences service must be registered before any document is constructed.
            SchDocument.SetState_Default(IoCProvider.Resolve<IPreferences>().Get_DefaultUnitSystem(), true, false);

            CreateViews();

            UndoRedo = CreateUndoRedo();
            MiniViewerManager = new ComWrapper<IMiniViewerManager>(Helper.CreateMiniViewerManager(SchDocument as ISch_Document) as IMiniViewerManager);
            crossProbe = new CrossProbe(SchDocument);

            // Sent only after every member above is set, so anything reacting to the notice finds
            // views, undo and cross-probe in place.
            SendDocumentCreatedNotification();

            // FileLoad calls this again after loading, so drawing is prepared for both a blank
            // document and a loaded one.
            PrepareForDrawing();
        }

        /// <summary>
        /// Called only at the end of FileLoad, after the document name and editability have been
        /// set by loading. Vault and managed-project GUIDs are null when no project matches the
        /// document path.
        /// </summary>
        private void CreateViewOnlyIndicatorWidget()
        {
            var project = DataModel.Utils.RtWorkspaceExt.GetProjectByDocumentPath(SchDocument.GetState_DocumentName());
            ViewOnlyIndicatorWidgetView = DataModel.Utils.SchematicDialogsFactory.Instance.CreateESDIndicatorWidget(this, project?.DM_VaultGUID(), project?.DM_ManagedProjectGUID(), SchDocument.GetState_UniqueId(), null);
            ViewOnlyIndicatorWidgetId = EditorView.AddWidget(ViewOnlyIndicatorWidgetView, ViewOnlyIndicatorWidgetView.GetWidgetLocationRect(), ViewOnlyIndicatorWidgetView.GetWidgetCornerRadius());
            // The widget is visible only while the document is not editable, and this visibility
            // is set once here.
            EditorView.SetWidgetVisibility(ViewOnlyIndicatorWidgetId, !SchDocument.GetState_IsEditable());
        }

        /// <summary>
        /// The editor view is always added first. The optional view library is probed only when the
        /// client has a GUI, and its Entry type supplies extra views.
        /// </summary>
        private void CreateViews()
        {
            EditorView = Helper.CreateWDDocView(this, SchDocument as ISch_Document);
            AddView(EditorView);
            // Under the NoGUI feature the document keeps just the editor view, and the view
            // library file is never looked for.
            if (Base.Utils.ClientUtils.Instance.SupportsUIFeature("NoGUI", false))
            {
                return;
            }
            var viewRegistryFilename = Path.Combine(Base.Utils.ClientUtils.Instance.SpecialFolder_MelnotroSystem(), @"DocumentViews\Melnotro.ESD.DocumentViews.dll");
            // A missing library file is not an error; the document simply has no extra views.
            if (File.Exists(viewRegistryFilename))
            {
                // If the created object is not a view registry, the method returns quietly and
                // adds nothing.
                if (Activator.CreateInstance(Assembly.LoadFile(viewRegistryFilename).GetType("Melnotro.SCH.DocumentViews.Entry")) is not IServerDocumentViewRegistry viewRegistry)
                {
                    return;
                }
                // The client is resolved as optional, so the registry may be initialised with a
                // null client.
                viewRegistry.Init(IoCProvider.ResolveOptional<IClient>(), this);
                var viewCount = viewRegistry.Count();
                for (var index = 0; index < viewCount; index++)
                {
                    var view = viewRegistry.Get(index);
                    // On a name clash the earlier view is removed first, so the registered view
                    // takes that name's place and each name is held once.
                    var viewWithName = GetViewByName(view.GetViewName());
                    if (viewWithName != null)
                    {
                        RemoveView(viewWithName);
                    }
                    AddView(view);
                }
            }
        }

        public override void DoFilter(string filter, bool clearExisting, string description)
        {
            Helper.DoFilter(SchDocument as ISch_Document, filter, clearExisting, description);
        }

        protected override bool ChooseLocation(ISCH_GraphicalViewInterface graphicalViewInterface, string chooseObjectMessage, ref TLocation location)
        {
            return Helper.Document_ChooseLocationInteractively(ref location, Properties.Resources.ChooseObjectToDelete);
        }

        protected override string LoadFormatDescription => "Electronics System Design Binary Version 5.0";

        protected IUndoRedo CreateUndoRedo()
        {
            return new UndoRedo();
        }

        /// <summary>
        /// Returns false with a resource message when the document is not a design document.
        /// Otherwise it stores the vault, item and revision GUIDs and returns true without further
        /// checks.
        /// </summary>
        protected override bool LinkDocumentToReleaseVaultInternal(string vaultGuid, string itemGuid, string revisionGuid, out string errorMsg)
        {
            errorMsg = string.Empty;
            var electronicsSystemDesignDocument = SchDocument;
            if (electronicsSystemDesignDocument == null)
            {
                errorMsg = Properties.Resources.InvalidEsdDocumentData;
                return false;
            }

            electronicsSystemDesignDocument.SetState_ReleaseVaultGUID(vaultGuid);
            electronicsSystemDesignDocument.SetState_ReleaseItemGUID(itemGuid);
            electronicsSystemDesignDocument.SetState_ItemRevisionGUID(revisionGuid);
            // Runs after the three setters, so the vault name is refreshed from the GUID just
            // stored.
            electronicsSystemDesignDocument.UpdateVaultNameFromGUID();

            return true;
        }

        protected override void FlushUndoIfNotGroupUndo()
        {
            Helper.FlushUndoIfNotGroupUndo(false);
        }

        protected override ComWrapperExt<ISchTemplates> GetTemplates()
        {
            return new ComWrapperExt<ISchTemplates>(Helper.SchTemplates(), Helper);
        }

        /// <summary>
        /// Both comment-thread methods keep the thread id returned by Helper as the current popup
        /// thread, so the base class tracks whichever thread Helper made active.
        /// </summary>
        public override void SetActiveCommentThreadShowPopup(string threadId, int posX, int posY)
        {
            CurrentPopupCommentThreadId = Helper.SetActiveCommentThreadShowPopup(this, threadId, posX, posY);
        }

        public override void SetActiveCommentThread(string threadId, bool showPopup)
        {
            CurrentPopupCommentThreadId = Helper.SetActiveCommentThread(this, threadId, showPopup);
        }

        protected override bool IsFunctionalityLicenseLevelFull()
        {
            return Helper.IsFunctionalityLicenseLevelFull();
        }

        protected override bool ConfirmUserSelectedLockedObj(ISchDocument schDocument)
        {
            return Helper.ConfirmUserSelectedLockedObj(SchDocument as ISch_Document);
        }

        protected override ComWrapperExt<ISchClipboardWrapper> ClipboardRing_AddSchClipboard()
        {
            return new ComWrapperExt<ISchClipboardWrapper>(Helper.ClipboardRing_AddSchClipboard() as ISchClipboardWrapper, Helper);
        }

        /// <summary>
        /// Delegates to the CrossProbe helper created in the constructor, passing the ERC object's
        /// id, parameters and target file through unchanged.
        /// </summary>
        protected override bool CrossProbeNotifyForErcObjectsInternal(string uniqueId, Dictionary<string, string> parametersMap, bool isLogicalSignal, string targetFileName)
        {
            return crossProbe.CrossProbeNotifyForErcObject(uniqueId, parametersMap, isLogicalSignal, targetFileName);
        }

        protected override void RunProjectSystemParametersManager(ISchDocument schDocument)
        {
            Helper.RunProjectSystemParametersManager(SchDocument as ISch_Document);
        }

        protected override bool GetXYLocationDialog(string prompt, TUnit unit, ref int xLocation, ref int yLocation)
        {
            return Helper.Document_GetXYLocationDialog(Properties.Resources.JumpToLocation, SchDocument.GetState_Unit(), ref xLocation, ref yLocation);
        }

        protected override bool ChooseDistance(ISCH_GraphicalViewInterface graphicalViewInterface)
        {
            return Helper.ChooseDistance(graphicalViewInterface);
        }

        protected override bool ConfirmUserMovingLockedObject(IGraphicalObject hitObject)
        {
            return Helper.ConfirmUserMovingLockedObject(hitObject as ISch_GraphicalObject);
        }

        protected override void RunPasteSpecial(ISchClipboard clipboard, ISchDocument schDocument, ISCH_GraphicalViewInterface graphicalInterface)
        {
            Helper.PasteSpecial_RunPasteSpecial(clipboard, SchDocument, graphicalInterface);
        }

        protected override void GetSelectionMemoryApplyOptionsFromIni(ref bool zoom, ref bool mask, ref bool select, ref bool clearExisting)
        {
            Helper.Document_GetSelectionMemoryApplyOptionsFromIni(ref zoom, ref mask, ref select, ref clearExisting);
        }

        protected override void SelectionMemoryControl()
        {
            Helper.Document_SelectionMemoryControl();
        }

        protected override void Update_StatusBar()
        {
            Helper.Update_StatusBar();
        }

        protected override bool IsFunctionalityLicenseLevelViewer()
        {
            return Helper.IsFunctionalityLicenseLevelViewer();
        }

        protected override void Document_FilterSelect(ISCHFilter_ViewInterface filterViewInterface, string parameters,
                  ref bool enabled, ref bool @checked, ref bool visible, ref string captionStr)
        {
            Helper.GetState_FilterSelect(GetFilterView(), parameters, ref enabled, ref @checked, ref visible,
                  ref captionStr);
        }

        protected override void StartReviewProcess(string projectGuid, ISCH_DocumentInterface documentInterface, string threadId, StringBuilder parametersString)
        {
            Helper.EventsReview_StartReviewProcess(projectGuid, this, threadId, parametersString);
        }

        protected override ICommentThreadGraphical DoCreateCommentThread(ISCH_GraphicalViewInterface graphicalViewInterface, string projectGuid, string documentUniqueId, out long elapsedMilliseconds)
        {
            return Helper.Editor_CommentThread_DoCreateCommentThread(graphicalViewInterface, projectGuid, documentUniqueId, out elapsedMilliseconds) as ICommentThreadGraphical;
        }

        protected override void QuickReplicateSingleObject(ISCH_DocumentInterface schDocumentInterface,
                 ISCH_GraphicalViewInterface view, IGraphicalObject hitObject)
        {
            Helper.QuickReplicateSelectedObjects(this, view);
        }

        protected override void MoveCursorForPreferences(IGraphicalObject hitObject, ISCH_GraphicalViewInterface view)
        {
            Helper.MoveCursorForPreferences(hitObject as ISch_GraphicalObject, view);
        }

        protected override void QuickReplicateSelectedObjects(ISCH_DocumentInterface schDocumentInterface,
                                         ISCH_GraphicalViewInterface view)
        {
            Helper.QuickReplicateSelectedObjects(this, view);
        }

        /// <summary>
        /// No ECO object exists for this document, so base code gets null here.
        /// </summary>
        protected override IECO GetECO()
        {
            return null;
        }

        /// <summary>
        /// License changes need no reaction for this document kind.
        /// </summary>
        protected override void LicensesChanged()
        {
        }

        protected override void ClipboardDragging(TLocation location, ISCH_DocumentInterface schDocumentInterface, ISCH_GraphicalViewInterface view)
        {
            Helper.ClipboardDragging(location, this, view);
        }

        /// <summary>
        /// Like SetChannel below, the schematic selection-filter command does nothing on this
        /// document.
        /// </summary>
        public override void SelectionFilter(IServerDocumentView view, StringBuilder parameters)
        {
        }

        /// <summary>
        /// Runs a hit test for components at the last click position, then drops components that
        /// have a vault, item or revision GUID. The caller therefore sees only unmanaged components,
        /// or null when the view is not graphical.
        /// </summary>
        protected override ISchHitTest HitTestForUnmanagedSchComponents(IServerDocumentView view)
        {
            var graphicalViewInterface = view as ISCH_GraphicalViewInterface;
            if (graphicalViewInterface == null)
            {
                return null;
            }

            // Uses the click position stored on the view, not the live cursor, so the test matches
            // where the user last clicked.
            var cursorLocation = new TLocation
            {
                X = graphicalViewInterface.GetState_CursorClickPositionX(),
                Y = graphicalViewInterface.GetState_CursorClickPositionY()
            };
            // Only component objects are hit-tested; the extended set is left empty.
            var objectIdSet = new TObjectSet(TObjectId.eSchComponent);
            var objectExtendedSet = new TObjectSet();
            var hitTest = (ISchHitTest)((ISch_Document)SchDocument).CreateFilteredHitTest(THitTestMode.EHitTest_Exactly, cursorLocation, ref objectIdSet, ref objectExtendedSet, true);
            // Objects are collected first and removed after the loop. Removing inside the loop
            // would shift indices against the count read at the start and skip objects.
            var hitObjectToBeRemoved = new List<IGraphicalObject>();
            for (int index = 0, count = hitTest.HitObjectsCount(); index < count; index++)
            {
                var hitObject = hitTest.GetHitObjectAtIndex(index);
                if (hitObject is ISchComponent schComponent && !IsUnmanagedSchComponent(schComponent) && hitObject != null)
                {
                    hitObjectToBeRemoved.Add(hitObject);
                }
            }
            hitObjectToBeRemoved.ForEach(item => hitTest.RemoveObject(item));
            return hitTest;
        }

        /// <summary>
        /// Counts as unmanaged only when all three GUIDs are empty. A single non-empty GUID drops
        /// the component from the hit results.
        /// </summary>
        private bool IsUnmanagedSchComponent(ISchComponent schComponent)
        {
            return schComponent != null &&
                   schComponent.GetState_VaultGUID().Length == 0 &&
                   schComponent.GetState_ItemGUID().Length == 0 &&
                   schComponent.GetState_RevisionGUID().Length == 0;
        }

        protected override bool ChooseRectangleInteractively(ISCH_GraphicalViewInterface graphicalViewInterface,
                                ref TCoordRect rect, string chooseFirstCorner, string chooseSecondCorner)
        {
            return Helper.Document_ChooseRectangleInteractively(ref rect, chooseFirstCorner, chooseSecondCorner, false);
        }

        public override void SetChannel(IServerDocumentView view, StringBuilder parameters)
        {
        }

        // A system design diagram holds no library components: as with channels, these commands
        // of the schematic sheet do nothing here.
        public override void CreateLibraryFromProject(IServerDocumentView view, StringBuilder parameters)
        {
        }

        /// <summary>
        /// Cross-probe choosing is not supported here and returns without action.
        /// </summary>
        public override void CrossProbeChoose(IServerDocumentView view, StringBuilder parameters)
        {
        }

        /// <summary>
        /// Nothing is placed, so callers get null as the placed object.
        /// </summary>
        public override IGraphicalObject PlaceIntegratedComponent(IServerDocumentView view, StringBuilder placementParameters)
        {
            return null;
        }

        public override void FilterSelect(IServerDocumentView view, StringBuilder parameters)
        {
            // The parameters are passed as a string, together with this document's kind and local
            // window kind.
            Helper.FilterSelect(view, GetFilterView(), this, parameters.ToString(), GetKind(), GetLocalWindowKind());
        }

        protected override void SelectObjectsInside(TLocation location, ISCH_DocumentInterface document, IServerDocumentView view, bool endAnalyticsTracking)
        {
            Helper.SelectObjectsInside(location, document, view, endAnalyticsTracking);
        }

        protected override bool FileLoad()
        {
            // Stays false unless a file of the expected kind loads. A relative, missing or
            // other-kind path returns false but still runs every post-load step.
            var loadStatus = false;
            var documentPath = GetDocumentName();
            // These flags are set before anything is read: drawing is off and the name is known to
            // listeners and to later steps.
            SchDocument.SetState_ModifiedInLoad(false);
            SchDocument.SetState_InFileLoad(true);
            SchDocument.SetState_EnableDraw(false);
            SchDocument.SetState_DocumentName(documentPath);
            // Paired with the broadcast in the outer finally, so listeners receive both messages
            // even when loading throws.
            RobotManager.BroadcastMessage(13);

            try
            {
                // A relative path or a file that does not exist skips reading entirely; the
                // document keeps its default state.
                if (PathHelper.IsPathRooted(documentPath) && File.Exists(documentPath))
                {
                    var schSaveLoadUtils = IoCProvider.Resolve<ISchematicUtils>().SaveLoadUtils();
                    var fileKind = Melnotro.Sch.DataModel.FileFormats.FileFormatUtils.GetFileKindFromFileName(documentPath);
                    // Only this file kind is read. Any other kind is skipped without an error and
                    // leaves loadStatus false.
                    if (fileKind == TFileKind.ElectronicsSystemDesignDocument_Json_1)
                    {
                        loadStatus = schSaveLoadUtils.Load_ElectronicsSystemDesignDocumentFile_v50(documentPath, TSerializerType.eSerializeBinary, SchDocument, false);
                    }
                }
                // These run whether or not a file was read, so a blank document also gets system
                // parameters and template order.
                SchDocument.RegisterSystemParameters();
                SchDocument.MoveTemplateToBeginning();
            }
            finally
            {
                RobotManager.BroadcastMessage(14);
                try
                {
                    // Drawing is turned back on and the load flag cleared before PrepareForDrawing
                    // and PrepareForCompiling, so both see a document that is no longer loading.
                    SchDocument.SetState_EnableDraw(true);
                    SchDocument.SetState_InFileLoad(false);
                    PrepareForDrawing();
                    PrepareForCompiling();
                    SchDocument.InvalidateBoundsRect(true);
                }
                finally
                {
                    // The inner finally marks the document as loaded and pushes a full view update
                    // even if the preparing steps throw, and even when loadStatus is false.
                    SchDocument.SetState_SuccessfullyLoaded(true);
                    SchDocument.GetState_ViewNotifier().Notify_FullUpdate();
                }
            }
            // Reached only when no exception escaped, once the name and editable state are final.
            CreateViewOnlyIndicatorWidget();
            return loadStatus;
        }

        /// <summary>
        /// Finds the project path for the dynamic compiler. It stays empty when there is no
        /// workspace, the document is not in it, or its project is the free-documents project.
        /// </summary>
        private void PrepareForCompiling()
        {
            var projectFullPath = string.Empty;
            var documentName = GetDocumentName();
            var workspace = IoCProvider.ResolveOptional<IWorkspace>();
            // Both wrappers are disposed by the using blocks before the compiler is called; only
            // the path string is kept.
            using (var document = new ComWrapperExt<IDocument>(workspace?.DM_GetDocumentFromPath(documentName), workspace))
            {
                using (var project = new ComWrapperExt<IProject>(document.Value?.DM_Project(), document.Value))
                {
                    if (project.Value is { } project2 && project2.DM_ObjectKind() != TWorkspaceObjectId.eIdProjectFreeDocuments)
                    {
                        projectFullPath = project2.DM_ProjectFullPath();
                    }
                }
            }

            // Unlike the workspace, the compiler is resolved as required, so a missing
            // registration surfaces here during every load.
            var dynamicCompilator = IoCProvider.Resolve<global::Melnotro.Sch.Interfaces.Compilation.ISchDynamicCompilatorExt>();
            dynamicCompilator.DocumentLoading(SchDocument, projectFullPath, documentName);
        }

        protected override bool FileSave(string kind)
        {
            // Saves through the same save-load utilities as FileLoad, in binary form, to the
            // document's current name, and returns their result.
            return IoCProvider.Resolve<ISchematicUtils>().SaveLoadUtils()
                .Save_ElectronicsSystemDesignDocumentFile_v50(GetDocumentName(),
                                TSerializerType.eSerializeBinary, SchDocument, false, false);
        }

        public override int GetLocalWindowKind()
        {
            // The same value is passed to Helper.FilterSelect as this document's window kind.
            return 6;
        }

        public override void SetIsShown(bool value)
        {
            // The base state is updated first, so the logical-sheet display refresh runs after the
            // new shown value is in place, on both show and hide.
            base.SetIsShown(value);
            SchDocument.UpdateDisplayForLogicalSheet();
        }

        public void GetState_PlaceFunctionalBlock(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            // Always reports the command as enabled and visible; checked, caption and image are
            // left as the caller passed them.
            enabled = visible = true;
        }

        public void PlaceFunctionalBlock(IServerDocumentView view, StringBuilder parameters)
        {
            // Non-graphical views are ignored. Each call places one functional block in single
            // placement mode, and the placed object is not used afterwards.
            if (view is ISCH_GraphicalViewInterface { } graphicalViewInterface)
            {
                IGraphicalObject placedObject = null;
                graphicalViewInterface.ObjectEditor().PlaceObject(TObjectId.eFunctionalBlock, parameters, true, TPlacementMode.ePlacementMode_Single, SchDocument, graphicalViewInterface, ref placedObject, null, 0);
            }
        }

        public void GetState_PlaceFunctionalConnectionLine(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            // Same state as the functional-block command: enabled and visible, all other outputs
            // untouched.
            enabled = visible = true;
        }

        public void PlaceFunctionalConnectionLine(IServerDocumentView view, StringBuilder parameters)
        {
            // Mirrors PlaceFunctionalBlock for connection lines: graphical views only, one object
            // per call, with the result discarded.
            if (view is ISCH_GraphicalViewInterface { } graphicalViewInterface)
            {
                IGraphicalObject placedObject = null;
                graphicalViewInterface.ObjectEditor().PlaceObject(TObjectId.eFunctionalConnectionLine, parameters, true, TPlacementMode.ePlacementMode_Single, SchDocument, graphicalViewInterface, ref placedObject, null, 0);
            }
        }
    }
}
