/*
 * Connects one assembly document to its native 3D scene viewer, its tree-view panel, its
 * operations stack and its view configuration, and routes every user or SDK action through that
 * one object. Viewer actions become Command objects sent by ProcessCommand to CppBridge, and the
 * returned ViewerCallback is applied back through ViewerCallbacksHelper. Edits usually run in this
 * order: change the data model, send the matching viewer command, update the tree panel, push an
 * Operation unless pushing is suppressed, then mark the document modified. Loading deserializes
 * parts, gives them fresh internal ids and re-links mates through an old-to-new id map. Selection,
 * highlighting and visibility reach the viewer as pipe-separated strings built here, while
 * OperationMode, EditingPartUID, CurrentMate, cachedMates and nestedMBAIDsMap hold the interaction
 * state these methods share.
 */
#nullable enable
#pragma warning disable

using Melnotro.Controls.Wpf;
using DXP;
using MultiBoardAssembly.DocumentPanel.Contracts;
using MultiBoardAssembly.DocumentPanel.Services;
using MultiBoardAssembly.DocumentPanel.Services.MultiboardAssemblyConfiguration;
using MultiBoardAssembly.DocumentPanel.ViewModels;
using MultiBoardAssembly.DocumentPanel.ViewModels.MultiboardAssemblyConfiguration;
using MultiBoardAssembly.DocumentPanel.Views;
using RT_MBA;
using RT_MBA.DataModel;
using RT_MBA.GeneralConfiguration;
using RT_MBA.Notifications;
using RT_MBA.Types;
using RT_MBA.ViewConfiguration;
using RT_SystemDesign.ECO;
using CSharpPlugin.DocumentPanel;
using CSharpPlugin.Export;
using CSharpPlugin.Export.TreeViewPanel;
using CSharpPlugin.FormsHelper.UI;
using CSharpPlugin.Messages;
using CSharpPlugin.Operations;
using CSharpPlugin.Panels.MessagesManager;
using CSharpPlugin.Parts.Camera;
using CSharpPlugin.Parts.Matings;
using CSharpPlugin.Parts.RaycastHit;
using CSharpPlugin.PCBLoad;
using CSharpPlugin.PCBLoad.ExportToCpp;
using CSharpPlugin.PCBLoad.Legacy;
using CSharpPlugin.PCBLoad.Serialization;
using CSharpPlugin.ViewerCallback;
using CSharpPlugin.Utils;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using RT_ClientServerInterface;

namespace CSharpPlugin
{
    /// <summary>
    /// Also acts as a notification publisher: subscribers register through the explicit interface
    /// methods at the end of the class, and Broadcast delivers each notification to those whose
    /// kind filter accepts it.
    /// </summary>
    public class DocumentViewInstance : IMBA_NotificationPublisher
    {
        public Document? Document { get; set; }
        public EditorView? DocumentView { get; set; }
        /// <summary>
        /// Native viewer handle returned by CppBridge.CreateView in the constructor; every
        /// CppBridge call in this class passes it to address this document's scene.
        /// </summary>
        public nuint SceneViewer { get; set; }

        public MainForm? DocumentViewForm { get; set; }

        /// <summary>
        /// Records edits as Operation objects; most edit methods push only when PushingSuppressed
        /// is false, so batch edits can suppress pushing and then push one combined operation.
        /// </summary>
        public OperationsStack OperationsStack { get; private set; }

        public PluginServerModule ServerModule { get; private set; }

        public DocumentTreeViewPanelRoot? TreeViewPanelDataContext { get; set; }

        public RaycastHitManager RaycastHitManager { get; }

        /// <summary>
        /// Current interaction mode. Within this class only SwitchMode assigns it, and it does so
        /// after sending the mode command, so checks inside SwitchMode still see the previous mode.
        /// </summary>
        public OperationMode OperationMode { get; set; }

        /// <summary>
        /// -1 means no part is being edited. SwitchMode resets it to -1 and sets it from paramIntA
        /// only for the component modes and External; selection building compares owner ids with it
        /// to choose between selecting and highlighting.
        /// </summary>
        public int EditingPartUID { get; set; }
        /// <summary>
        /// Mate currently picked in the tree view; UpdateSelectionFromTreeView sets or clears it,
        /// and the component height-limit pass clears it when it removes that same mate.
        /// </summary>
        public MatingPair? CurrentMate { get; set; }
        /// <summary>
        /// Camera snapshot that operations capture when they are created and that SetViewState
        /// reads into before applying it to the viewer.
        /// </summary>
        public CameraState CurrentCameraState { get; set; }
        public ViewConfiguration ViewConfig { get; set; }

        public ConfigurationViewModel ConfigurationViewModel { get; private set; }

        public ObjectsCutter ObjectsCutter { get; private set; }

        public HitInfo HitInfo { get; set; }

        /// <summary>
        /// Pause and continue move only between InProcess and Paused; Stopped is set only by
        /// StopViewer and no method here leaves it. The field starts as InProcess, the enum's first
        /// member.
        /// </summary>
        private enum RenderingState
        {
            InProcess,
            Paused,
            Stopped
        }
        private RenderingState renderingState;
        /// <summary>
        /// Maps each subscriber to its kind filter, where an empty filter means every kind. Keys
        /// are unique, so subscribing the same object twice makes Dictionary.Add throw.
        /// </summary>
        private Dictionary<IMBA_NotificationSubscriber, TMBA_NotificationKindSet> subscribers =
            new Dictionary<IMBA_NotificationSubscriber, TMBA_NotificationKindSet>();
        /// <summary>
        /// Resolved once in the constructor and may be null; ProcessCommand then treats the
        /// document as not view-only.
        /// </summary>
        private readonly RT_ProductFeatureInterfaces.ISystemFeatures? systemFeatures;
        /// <summary>
        /// Created on first use by MatingDistanceSetter and kept for the lifetime of this instance.
        /// </summary>
        private CSharpPlugin.FormsHelper.UI.DistanceSetter? matingDistanceSetter;
        /// <summary>
        /// Maps a nested document's data model unique id to the negative internal id of its tree
        /// panel node, as handed out by FindOrAddNestedMBA; DeleteModule drops an entry when its
        /// panel node becomes empty.
        /// </summary>
        private Dictionary<string, int> nestedMBAIDsMap = new Dictionary<string, int>();
        /// <summary>
        /// First internal id for preview parts. Regular parts get ids counting up from 0 in
        /// FindFreePartID, so starting previews this high keeps the two ranges apart in the viewer.
        /// </summary>
        private const int StartPartIdForPreview = 2147383647;
        /// <summary>
        /// Construction order matters: the server module is needed to resolve features, the form
        /// and view need the document, the native viewer is created on the view's window handle,
        /// and the configuration panel must exist before the defaults are reset because that reset
        /// reloads its view model.
        /// </summary>
        public DocumentViewInstance(
            PluginServerModule serverModule,
            string kind,
            string fileName,
            IMBAPromotionService mbaPromotionService)
        {
            ServerModule = serverModule;
            systemFeatures = serverModule.ComponentCompositionService.Resolve<RT_ProductFeatureInterfaces.ISystemFeatures>();
            Document = new Document(this, kind, fileName);
            DocumentViewForm = new MainForm(this, systemFeatures);
            DocumentView = new EditorView(DocumentViewForm, "DocumentView", Document, this);            
            Document.AddView(DocumentView);
            // Creates the native scene on the editor view's window, so DocumentView must already
            // be built; the handle is kept in SceneViewer for all later calls.
            SceneViewer = CppBridge.CreateView((IntPtr)DocumentView.GetHandle());
            RaycastHitManager = new RaycastHitManager(this);
            ObjectsCutter = new ObjectsCutter(this);
            ViewConfig = new ViewConfiguration(this);

            // Assigns ConfigurationViewModel, which the next call reloads; running these two in
            // the other order would call Reload on an unassigned view model.
            CreateViewConfigurationPanel(mbaPromotionService);

            ResetViewConfigurationToSystemDefaults();

            // The operations stack and the tree panel root are unset until these lines, so the
            // constructor steps above must not reach methods that use them.
            OperationsStack = new OperationsStack(this);
            TreeViewPanelDataContext = new DocumentTreeViewPanelRoot(this);            
            // The form's events are routed to this instance only after every member has been
            // assigned.
            DocumentViewForm.SetEventsListener(this);
        }

        /// <summary>
        /// Section and key names under which GetViewState stores the window size and SetViewState
        /// reads it back; renaming them makes saved states fall back to the current window size.
        /// </summary>
        private const string SectionName = "DocumentViewSettings";
        private const string ScreenWidthName = "ScreenWidth";
        private const string ScreenHeightName = "ScreenHeight";

        /// <summary>
        /// Copies the application-wide view settings into this document, then reloads the view
        /// model so the configuration panel shows the copied values.
        /// </summary>
        public void SetDocumentViewConfigurationFromGlobalPreferences()
        {
            ViewConfig.CopyFrom(ServerModule.GlobalViewConfig);
            ConfigurationViewModel.Reload();
        }

        /// <summary>
        /// Screenshots go through the viewer like any other command; the file name travels in the
        /// command's string parameter.
        /// </summary>
        public void SaveScreenshot(string filename)
        {
            ProcessCommand(new Command(Command.CommandType.Command_ExportToBitmap, 0, 0, filename));
        }

        /// <summary>
        /// Resets through the IMBA_ViewConfiguration interface and reloads the panel's view model
        /// so it does not keep showing the old values.
        /// </summary>
        public void ResetViewConfigurationToSystemDefaults()
        {
            ((IMBA_ViewConfiguration)ViewConfig).ResetToDefaults();
            ConfigurationViewModel.Reload();
        }

        /// <summary>
        /// Serializes view configuration, camera and window size into one options string that
        /// SetViewState can read back; every part goes through the same StringOptionsWriter, so
        /// keys from the different parts share one string.
        /// </summary>
        public string GetViewState()
        {
            var sow = new StringOptionsWriter();
            ViewConfig.WriteOptions(sow, true);
            CurrentCameraState.WriteOptions(sow);
            sow.WriteInteger(SectionName, ScreenWidthName, DocumentViewForm.Width);
            sow.WriteInteger(SectionName, ScreenHeightName, DocumentViewForm.Height);
            return sow.ToString();
        }

        /// <summary>
        /// An empty or null state changes nothing. Otherwise the window is resized, the camera is
        /// restored and pushed to the viewer, and then the view configuration is read.
        /// </summary>
        public void SetViewState(string state)
        {
            if (!string.IsNullOrEmpty(state))
            {
                var sir = new StringOptionsReader(state);
                // Missing keys default to the current window size, so a state without size keys
                // leaves the bounds as they are; a zero or negative stored value also skips the
                // resize.
                var width = sir.ReadInteger(SectionName, ScreenWidthName, DocumentViewForm.Width);
                var height = sir.ReadInteger(SectionName, ScreenHeightName, DocumentViewForm.Height);
                if (width > 0 && height > 0)
                {
                    // Only the size changes; the window keeps its current left and top position.
                    DocumentViewForm.SetBounds(DocumentViewForm.Left, DocumentViewForm.Top, (int)width, (int)height);
                }

                CurrentCameraState.ReadOptions(sir);
                // apply the camera state so that the viewer is updated
                ProcessCommand(new Command(Command.CommandType.Command_CameraApplyState, 0, 0, CurrentCameraState.AsString()));
                // Read last, after the camera command has already been sent to the viewer.
                ViewConfig.ReadOptions(sir, true);
            }
        }

        /// <summary>
        /// Builds the WPF view-configuration panel for this document and registers it as a second
        /// view of the document; it is also what assigns ConfigurationViewModel.
        /// </summary>
        private void CreateViewConfigurationPanel(IMBAPromotionService mbaPromotionService)
        {
            var viewConfig = ((IMBA_ServerDocument)Document).GetState_ViewConfiguration();

            // The view model reads and writes the document's own view configuration state through
            // the repository, and it receives the document's notification publisher.
            ConfigurationViewModel = new ConfigurationViewModel(((IMBA_ServerDocument)Document).GetState_NotificationPublisher(),
                new MultiboardAssemblyDocumentRepository(viewConfig));

            // Runs composition imports on the view model before its first Reload.
            ServerModule.ComponentCompositionService.SatisfyImportsOnce(ConfigurationViewModel);

            ConfigurationViewModel.Reload();

            var configurationControl = new MultiboardAssemblyViewConfigurationControl();
            configurationControl.DataContext = ConfigurationViewModel;
            var panel = configurationControl;
            // The same content-selector name is passed to the panel view below, so the selector
            // and the view refer to the same panel content.
            var panelContentSelector = new MultiBoardPanelContentSelector("MultiBoardAssemblyConfigurationView");
            var panelForm = new MultiBoardAssemblyPanelForm(panelContentSelector)
            {
                Text = "View Configuration",
                Name = "MultiBoardAssembly_ViewConfigurationPanelForm"
            };
            panelForm.SetView(panel);
            var panelView = new MultiBoardAssemblyPanelView(panelForm, "MultiBoardAssemblyConfigurationView", Document, mbaPromotionService, panelContentSelector);
            panelView.Init();
            Document.AddView(panelView);
        }
        /// <summary>
        /// Created lazily on first access and reused afterwards, so every caller shares one setter
        /// instance.
        /// </summary>
        public CSharpPlugin.FormsHelper.UI.DistanceSetter MatingDistanceSetter
        {
            get
            {
                if (matingDistanceSetter is null)
                {
                    matingDistanceSetter = new CSharpPlugin.FormsHelper.UI.DistanceSetter(this);
                }
                return matingDistanceSetter;
            }
        }
        /// <summary>
        /// EnterExternalMode is raised by SwitchMode when it enters External mode, and
        /// ExitExternalMode by EscapeCurrentMode just before it leaves External mode.
        /// </summary>
        public event EventHandler EnterExternalMode;
        public event EventHandler ExitExternalMode;
        /// <summary>
        /// Pauses only a running renderer; calling it while paused or stopped leaves the state
        /// unchanged.
        /// </summary>
        public void RenderingStateSetPause()
        {
            if (renderingState == RenderingState.InProcess)
            {
                renderingState = RenderingState.Paused;
            }
        }

        /// <summary>
        /// Resumes only from Paused, so a viewer stopped by StopViewer stays stopped.
        /// </summary>
        public void RenderingStateContinue()
        {
            if (renderingState == RenderingState.Paused)
            {
                renderingState = RenderingState.InProcess;
            }
        }

        /// <summary>
        /// Shortcut for commands that need no parameters; the full callback handling of
        /// ProcessCommand still runs.
        /// </summary>
        public ViewerCallback.ViewerCallback? ProcessCommand(Command.CommandType commandType)
        {
            return ProcessCommand(new Command(commandType));
        }

        /// <summary>
        /// Marks rendering as stopped before the native view is destroyed, then invalidates the
        /// form if one exists so it repaints.
        /// </summary>
        public void StopViewer()
        {
            renderingState = RenderingState.Stopped;
            CppBridge.DestroyView(SceneViewer);
            DocumentViewForm?.Invalidate();
        }

        /// <summary>
        /// Looks for a PCB board node first and falls back to a STEP file node with the same
        /// internal id; only the tree item's IsLocked flag is flipped here.
        /// </summary>
        public void InvertPartLocking(int partUID)
        {
            var partViewModel = TreeViewPanelDataContext.FindRecursiveChild(partUID, TreeViewPanelItem.Type.PCBBoard);
            if (partViewModel is null)
            {
                partViewModel = TreeViewPanelDataContext.FindRecursiveChild(partUID, TreeViewPanelItem.Type.Stepfile);
            }
            partViewModel.IsLocked = !partViewModel.IsLocked;
        }

        /// <summary>
        /// Called when the tree view toggles a layer. An unchanged value returns before any command
        /// is sent, so repeated tree notifications do not resend it; the layer is addressed by its
        /// key in the part's layer stack.
        /// </summary>
        public void LayerVisibleChangedFromTreeView(int partUID, int layerUID, bool isVisible)
        {
            var layerObject = Document.FindPart(partUID).LayerStack[layerUID];
            if (layerObject.IsVisible == isVisible)
            {
                return;
            }
            layerObject.IsVisible = isVisible;
            ProcessCommand(new Command(Command.CommandType.Command_SetLayerVisible, partUID,
                                            layerUID, isVisible ? "1" : "0"));
        }

        /// <summary>
        /// Same pattern as the layer handler, but a real change also marks the document modified;
        /// the viewer flag travels as the string "1" or "0".
        /// </summary>
        public void ComponentTransparentChangedFromTreeView(int partUID, int componentUID, bool isTransparent)
        {
            var componentObject = Document.FindPart(partUID).GetComponent(componentUID);
            if (componentObject.IsTransparent == isTransparent)
            {
                return;
            }
            componentObject.IsTransparent = isTransparent;
            ProcessCommand(new Command(Command.CommandType.Command_SetComponentTransparent, partUID,
                                componentUID, isTransparent ? "1" : "0"));
            Document.SetModified(true);
        }

        /// <summary>
        /// For parts the viewer flag is passed as the integer parameter 1 or 0 instead of as a
        /// string.
        /// </summary>
        public void PartTransparentChangedFromTreeView(int partUID, bool isTransparent)
        {
            var partObject = Document.FindPart(partUID);
            if (partObject.IsTransparent == isTransparent)
            {
                return;
            }
            partObject.IsTransparent = isTransparent;
            ProcessCommand(new Command(Command.CommandType.Command_SetPartTransparent, partUID, isTransparent ? 1 : 0));
            Document.SetModified(true);
        }

        /// <summary>
        /// Updates the part, sends the locking command, then records a lock or unlock operation so
        /// the change sits in the operations stack.
        /// </summary>
        public void PartLockingChangedFromTreeView(int partUID, bool isLocked)
        {
            var partObject = Document.FindPart(partUID);
            if (partObject.IsLocked == isLocked)
            {
                return;
            }
            partObject.IsLocked = isLocked;
            ProcessCommand(new Command(Command.CommandType.Command_SetAssemblyLocking, partUID, partObject.IsLocked ? 1 : 0));
            // Suppressed pushing means a batch operation is recording the change, so no separate
            // lock operation is pushed.
            if (!OperationsStack.PushingSuppressed)
            {
                Operation operation;
                if (isLocked)
                {
                    operation = new OperationLockAssembly(OperationsStack, OperationsStack.DocumentViewInstance.CurrentCameraState, partUID);
                }
                else
                {
                    operation = new OperationUnlockAssembly(OperationsStack, OperationsStack.DocumentViewInstance.CurrentCameraState, partUID);
                }
                OperationsStack.Push(operation);
            }
        }

        /// <summary>
        /// Sends the exported form of the command to the native viewer and wraps the returned
        /// pointer as a callback without applying it. When a callback comes back, the native cached
        /// callbacks are deleted right after wrapping.
        /// </summary>
        public ViewerCallback.ViewerCallback? ProcessCommand_internalWithoutLocking(Command command)
        {
            var except = command.GetExportedVariant();
            CppBridge.ProcessCommand(SceneViewer, except, out var ptr);
            var callback = ViewerCallback.ViewerCallback.FromPtr(this, command, ptr);
            if (callback != null)
            {
                CppBridge.DeleteCachedCallbacks(SceneViewer);
            }
            return callback;
        }

        /// <summary>
        /// Main command path: sends the command, then applies the callback to this instance.
        /// View-only mode is passed as true only when system features were resolved and report
        /// view-only.
        /// </summary>
        public ViewerCallback.ViewerCallback? ProcessCommand(Command command)
        {
            var callback = ProcessCommand_internalWithoutLocking(command);
            ViewerCallbacksHelper.ApplyViewerCallback(this, callback, systemFeatures?.SystemLevelDesignViewOnly() == true);
            return callback;
        }

        // For specific commands from client to 3D viewer, additional events are not necessary
        public ViewerCallback.ViewerCallback? ProcessTransformCommand_ForPreview(Command command)
        {
            // Shares the native send path with ProcessCommand but hands the callback only to the
            // preview transform handler.
            var callback = ProcessCommand_internalWithoutLocking(command);
            ViewerCallbacksHelper.ApplyViewerTransformCallback_ForPreview(this, callback);
            return callback;
        }

        /// <summary>
        /// Deletes every selected top-level part and records the whole deletion as one
        /// OperationRemovePart holding the removed parts, mates and document tree nodes.
        /// </summary>
        public void DeleteSelectedModules()
        {
            var supers = Document.GetState_DataModel().GetSuperAssemblies() as MBA2ArrayList;
            var parts = supers.Items;
            var selectedItems = new List<PartDesignData>();
            // Selected parts are collected into a separate list first, so deleting them afterwards
            // does not alter the collection being read here.
            foreach (IMBA_CoreObjectDataModel? part in parts)
            {
                var boardData = part as PartDesignData;
                if (boardData!.IsSelected)
                {
                    selectedItems.Add(boardData);
                }
            }

            var deletedParts = new List<KeyValuePair<string, PartDesignData>>();
            var deletedMates = new List<MatingPair>();
            var deletedNodes = new List<Tuple<DocumentTreeNode, DocumentTreeNode>>();

            // Suppression keeps the mate removals inside DeleteModule from each pushing their own
            // OperationRemoveMate; everything removed is collected into the lists passed by ref
            // instead.
            OperationsStack.StartPushingSuppressing();
            foreach (var selectedItem in selectedItems)
            {
                string? partid = (Document.GetState_DataModel() as MBA2DocumentDataModel)!.GetSuperAssemblyDataModelUniqueID(selectedItem);
                // A part for which the data model gives no unique id is skipped.
                if (!string.IsNullOrEmpty(partid))
                {
                    DeleteModule(partid, ref deletedParts, ref deletedMates, ref deletedNodes);
                }
            }
            OperationsStack.StopPushingSuppressing();

            // Pushed after suppression ends, carrying the camera state and everything collected in
            // the loop.
            var operation = new OperationRemovePart(OperationsStack, CurrentCameraState, deletedParts, deletedMates, deletedNodes);
            OperationsStack.Push(operation);
        }

        /// <summary>
        /// Returns one ASSEMBLY entry with ComponentUID -1 for each wholly selected part; for an
        /// unselected part its selected components are returned instead, so a selected part's
        /// component selections are not listed.
        /// </summary>
        public List<Selection> GetSelections()
        {
            var selections = new List<Selection>();
            var supers = Document.GetState_DataModel().GetSuperAssemblies() as MBA2ArrayList;
            var parts = supers.Items;
            foreach (IMBA_CoreObjectDataModel? part in parts)
            {
                var boardData = part as PartDesignData;
                if (boardData!.IsSelected)
                {
                    var selection = new Selection();
                    selection.TypeOfSelection = Selection.SelectionType.ASSEMBLY;
                    selection.SuperassemblyUID = boardData.InternalUID;
                    selection.ComponentUID = -1;
                    selections.Add(selection);
                }
                else
                {
                    var boardSelections = boardData.GetSelectedComponents();
                    selections.AddRange(boardSelections);
                }
            }
            return selections;
        }

        /// <summary>
        /// Overload keyed by a system design module; it forwards the module's unique id.
        /// </summary>
        public void DeleteModule(IDM_SystemDesignModule dataModelModule, ref List<KeyValuePair<string, PartDesignData>> deletedParts
            , ref List<MatingPair> deletedMates, ref List<Tuple<DocumentTreeNode, DocumentTreeNode>> deletedNodes)
        {
            DeleteModule(dataModelModule.DM_UniqueId(), ref deletedParts, ref deletedMates, ref deletedNodes);
        }

        /// <summary>
        /// Removes every super assembly related to the unique id, together with its mates, its tree
        /// panel node, any nested document nodes left empty, and its viewer geometry. Removed items
        /// are appended to the ref lists so the caller can record them.
        /// </summary>
        public void DeleteModule(string dm_uniqueId, ref List<KeyValuePair<string, PartDesignData>> deletedParts
            , ref List<MatingPair> deletedMates, ref List<Tuple<DocumentTreeNode, DocumentTreeNode>> deletedNodes)
        {
            // clear highlight
            ProcessCommand(new Command(Command.CommandType.Update_Highlighting, 0, 0, "|"));

            var docState = Document.GetState_DataModel() as MBA2DocumentDataModel;

            // One unique id can relate to several super assemblies; each one goes through the same
            // removal steps below.
            var superAssemblies = docState.GetRelatedSuperAssemblies(dm_uniqueId);

            foreach (IMBA_PartDataModel? superAssembly in superAssemblies)
            {
                var data = superAssembly as PartDesignData;

                // Every removed part is recorded under the unique id that was passed in, not under
                // its own id.
                deletedParts.Add(new KeyValuePair<string, PartDesignData>(dm_uniqueId, data));

                // Mates are removed before the part, and RemoveMatingPair pushes its own operation
                // unless the caller suppressed pushing.
                var mates = docState.GetMates().GetMatesListForAssembly(data);
                foreach (var m in mates)
                {
                    deletedMates.Add(new MatingPair(m));
                    RemoveMatingPair(m);
                }

                // The tree node is found as a PCB board first, then as a STEP file with the same
                // internal id.
                DocumentTreeItemBase partNode = TreeViewPanelDataContext.FindRecursiveChild(data.InternalUID, TreeViewPanelItem.Type.PCBBoard);
                if (partNode is null)
                {
                    partNode = TreeViewPanelDataContext.FindRecursiveChild(data.InternalUID, TreeViewPanelItem.Type.Stepfile);
                }
                // The parent is kept so the loop below can remove ancestors that are left without
                // children.
                var parentNode = partNode.ParentNode;
                parentNode.RemoveChildren(partNode.TreeDataModelItem.InternalItemUID);

                Tuple<DocumentTreeNode, DocumentTreeNode> deletedNode = null;
                // Walks up while each ancestor is empty. For a nested document node, the segment
                // of the '+'-joined unique id at that node's level names the nested document: for
                // M1+P7, a level of 0 picks M1.
                while (parentNode != null && parentNode.Children.Count == 0)
                {
                    if (parentNode.TreeDataModelItem.NodeType == TreeViewPanelItem.Type.MBA)
                    {
                        string[] uniqueIdParts = dm_uniqueId.Split('+');
                        string nestedMBAUniqueId = uniqueIdParts[parentNode.GetLevel()];
                        // Forgets the nested document's panel id, so FindOrAddNestedMBA hands out
                        // a new one if that document is added again.
                        nestedMBAIDsMap.Remove(nestedMBAUniqueId);
                        deletedNode = docState.GetTree().FindNode(n => n.DataModelUniqueId == nestedMBAUniqueId, docState.GetTree());
                    }
                    // Each empty ancestor is detached from its own parent before the walk moves up
                    // to it.
                    parentNode.ParentNode?.RemoveChild(parentNode as DocumentTreeViewPanelItem);
                    parentNode = parentNode.ParentNode;
                }
                // Only the last nested document node found in the walk is kept; Item2 is the node
                // it is detached from, and the pair is recorded so the caller can put it back.
                if (deletedNode is not null)
                {
                    var node = deletedNode.Item1;
                    deletedNode.Item2.RemoveChild(node);
                    deletedNodes.Add(deletedNode);
                }

                // Viewer geometry is removed before the data model entry, which is removed by the
                // part's ECO source unique id.
                RemoveDesignDataFromViewer(data);


                docState.RemoveSuperAssembly(superAssembly.GetECOProperties().GetSourceUniqueID());
            }

            // Once all removals are done the selection is rebuilt from the tree, the document is
            // marked modified and recompiled.
            UpdateSelectionFromTreeView();

            Document.SetModified(true);
            Document.CompileDocument();
        }

        /// <summary>
        /// Removes one mate from the cache, the tree panel, the viewer and the data model, and
        /// records it unless pushing is suppressed.
        /// </summary>
        public void RemoveMatingPair(MatingPair mate)
        {
            // Placements are captured before the constraint is deleted so the operation can
            // restore them. Component mates capture only ItemB's super assembly; other mates pass
            // -1.
            var placementsBeforeMate =
                new PlacementsHybridCollection(this, mate.Environment == MatingPair.MateEnvironment.Components ? mate.ItemB.SuperassemblyUID : -1);

            cachedMates.Remove(mate);
            RemoveMatingPairFromTreeView(mate);

            // The viewer constraint is addressed by MateID only.
            ProcessCommand(new Command(Command.CommandType.Command_Mating_DeleteConstraint, mate.MateID));

            if (!OperationsStack.PushingSuppressed)
            {
                var removeOperation = new OperationRemoveMate(OperationsStack, CurrentCameraState, mate, placementsBeforeMate);
                OperationsStack.Push(removeOperation);
            }

            // Selection is refreshed before the mate leaves the data model.
            UpdateSelectionFromTreeView();
            (Document.GetState_DataModel() as MBA2DocumentDataModel).GetMates().RemoveMate(mate);
            Document.SetModified(true);
        }


        /// <summary>
        /// Handles a mate the viewer created or changed. The stored instance returned by the
        /// collection replaces the argument, so the tree is updated from the data model's own
        /// object.
        /// </summary>
        public void OnReceiveMatingPairFromViewer(MatingPair mate, PlacementsHybridCollection placementsBeforeMate)
        {
            bool isNewPair;
            mate = (Document.GetState_DataModel() as MBA2DocumentDataModel).GetMates().AddMateOrReplace(mate, out isNewPair);
            // Only a new pair is recorded and ends mating mode; a replaced pair just gets its tree
            // entry refreshed below.
            if (isNewPair)
            {
                if (!OperationsStack.PushingSuppressed)
                {
                    var addOperation = new OperationAddMate(OperationsStack, CurrentCameraState, mate, placementsBeforeMate);
                    OperationsStack.Push(addOperation);
                }
                QuitMating();
            }
            ApplyMatingPairToTreeView(mate, true);
        }

        /// <summary>
        /// Finds the tree node of the document that owns the mate (the root for top-level mates, a
        /// nested document node otherwise), makes sure it has a Mates list, then updates the
        /// existing entry or adds a new one, optionally selecting it.
        /// </summary>
        public void ApplyMatingPairToTreeView(MatingPair mate, bool highlightInTreeView = false)
        {
            DocumentTreeItemBase mbaTreeView = null;
            if (string.IsNullOrEmpty(mate.ParentMBAUniqueID))
            {
                mbaTreeView = TreeViewPanelDataContext;
            }
            else
            {
                // Nested document nodes are located by the negative id FindOrAddNestedMBA keeps
                // for the parent unique id; calling it here also allocates an id if none exists
                // yet.
                var internalItemUID = FindOrAddNestedMBA(mate.ParentMBAUniqueID, out var _);
                mbaTreeView = TreeViewPanelDataContext.FindRecursiveChild(internalItemUID, TreeViewPanelItem.Type.MBA) as DocumentTreeViewPanelItem;
            }

            var docState = Document.GetState_DataModel() as MBA2DocumentDataModel;

            var matingPairsNode = mbaTreeView.FindChild(TreeViewPanelItem.Type.MatesList);
            if (matingPairsNode is null)
            {
                // The Mates list node always uses internal id -1000. RemoveMatingPairFromTreeView
                // finds the list by this id, and nested document ids start below it, so the two do
                // not collide.
                var node = new TreeViewPanelItem(-1000, TreeViewPanelItem.Type.MatesList, true, false, false, false);
                node.Name = "Mates";
                mbaTreeView.AddChild(TreeViewPanelDataContext.RootTreeViewModel, node);
                matingPairsNode = mbaTreeView.FindChild(TreeViewPanelItem.Type.MatesList);
            }

            // With highlighting, all other mates are unselected first so the new or updated entry
            // becomes the only selected mate.
            if (highlightInTreeView)
            {
                matingPairsNode.UnselectAll();
            }

            // An existing entry only gets its caption recomputed, because the mate may have
            // changed type, orientation or offset.
            var found = matingPairsNode.FindChild(mate.MateID);
            if (found is not null)
            {
                found.Caption = mate.GetTreeViewCaption();
                if (highlightInTreeView)
                {
                    found.IsSelected = true;
                    UpdateSelectionFromTreeView();
                }
            }
            else
            {
                // New entries are built from the document data model, then added under the Mates
                // list.
                TreeViewPanelItem exportedMate = ExportToDocumentTreeViewPanel.GetExportedMate(docState, mate);
                var newEntry = matingPairsNode.AddChild(TreeViewPanelDataContext.RootTreeViewModel, exportedMate);
                if (highlightInTreeView)
                {
                    newEntry.IsSelected = true;
                    UpdateSelectionFromTreeView();
                }
            }
        }

        /// <summary>
        /// Removes the mate's entry from its owning document's Mates list and removes the list
        /// itself once it is empty.
        /// </summary>
        public void RemoveMatingPairFromTreeView(MatingPair mate)
        {
            DocumentTreeItemBase mbaTreeView = null;
            if (string.IsNullOrEmpty(mate.ParentMBAUniqueID))
            {
                mbaTreeView = TreeViewPanelDataContext;
            }
            else
            {
                var internalItemUID = FindOrAddNestedMBA(mate.ParentMBAUniqueID, out var _);
                mbaTreeView = TreeViewPanelDataContext.FindRecursiveChild(internalItemUID, TreeViewPanelItem.Type.MBA) as DocumentTreeViewPanelItem;
            }

            foreach (var child in mbaTreeView.Children)
            {
                // -1000 is the fixed internal id of the Mates list node created by
                // ApplyMatingPairToTreeView.
                if (child.TreeDataModelItem.InternalItemUID == -1000)
                {
                    foreach (var entry in child.Children)
                    {
                        if (entry.TreeDataModelItem.InternalItemUID == mate.MateID)
                        {
                            // Each removal is followed by break, so the enumeration it sits in is
                            // not continued afterwards.
                            child.Children.Remove(entry);
                            break;
                        }
                    }

                    // A list that still has entries is kept; an empty one is removed from the
                    // document node.
                    if (child.Children.Count > 0)
                    {
                        break;
                    }
                    mbaTreeView.Children.Remove(child);
                    break;
                }
            }
        }

        /// <summary>
        /// Returns an internal id not used by any current super assembly. Candidates are 0 to
        /// count-1; if all are used, count itself is returned. With ids {0,2,3} the count is 3,
        /// candidates {0,1,2} minus used leave {1}, so 1 is returned; with ids {0,1,2} nothing is
        /// left and 3 is returned.
        /// </summary>
        public int FindFreePartID()
        {
            var supers = Document.GetState_DataModel().GetSuperAssemblies() as MBA2ArrayList;
            int count = supers.GetCount();
            var availableIDs = new HashSet<int>();
            for (int i = 0; i < count; i++)
            {
                availableIDs.Add(i);
            }

            foreach (IMBA_CoreObjectDataModel? super in supers.Items)
            {
                var usedID = (super as PartDesignData).InternalUID;
                availableIDs.Remove(usedID);
            }

            if (availableIDs.Count == 0)
            {
                return count;
            }
            // HashSet does not promise an order, so this is some free id, not necessarily the
            // smallest.
            return availableIDs.First();
        }

        /// <summary>
        /// Same search as FindFreePartID over the preview list, shifted by StartPartIdForPreview:
        /// with two previews using the start id and start+1, no candidate is left and start+2 is
        /// returned.
        /// </summary>
        public int FindFreePartID_ForPreview()
        {
            int startId = StartPartIdForPreview;

            var supers = Document.GetSuperAssemblies_ForPreview() as MBA2ArrayList;
            int count = supers.GetCount();
            var availableIDs = new HashSet<int>();
            for (int i = 0; i < count; ++i)
            {
                availableIDs.Add(i + startId);
            }

            foreach (IMBA_CoreObjectDataModel? super in supers.Items)
            {
                var partDesignData = (super as PartDesignData);
                int usedID = partDesignData.InternalUID;
                availableIDs.Remove(usedID);
            }

            if (availableIDs.Count == 0)
            {
                return count + startId;
            }

            return availableIDs.First();
        }

        /// <summary>
        /// Loads a PCB into a new super assembly and applies it with auto-placement on. Application
        /// runs only if loading succeeded; partData is whatever the loader returned.
        /// </summary>
        public bool AddPartDesignDataFromPCB(string dataModelUniqueId,
                                                string dataModelDesignator, string dataModelTitle, string dataModelBoardFileName, string dataModelSourceProjectFileName,
                                                bool needCacheToOperationsStack, bool useComponentHeightLimit, out PartDesignData partData)
        {
            int partInternalUID = FindFreePartID();

            return
                (PardDesignLoader.LoadPCB(this, DXP.GlobalVars.Client,
                            dataModelUniqueId,
                            dataModelDesignator, dataModelTitle, dataModelBoardFileName, dataModelSourceProjectFileName,
                            partInternalUID, out partData) == PardDesignLoader.PartLoadingResultType.Success &&
                 ApplyPartDesignData(dataModelUniqueId, partData, needCacheToOperationsStack, true, useComponentHeightLimit));
        }

        /// <summary>
        /// STEP parts are keyed by the ECO source unique id set during loading, and never use the
        /// component height limit here.
        /// </summary>
        public bool AddPartDesignDataFromSTEP(string fileName, bool needCacheToOperationsStack, out PartDesignData stepData)
        {
            int partInternalUID = FindFreePartID();

            return
                (PardDesignLoader.LoadStep(fileName, partInternalUID, out stepData) == PardDesignLoader.PartLoadingResultType.Success
                    && ApplyPartDesignData(stepData.GetECOProperties().GetSourceUniqueID(), stepData, needCacheToOperationsStack, true, false));
        }

        /// <summary>
        /// Loads a STEP file as a hidden, locked preview part with a custom component colour, or
        /// returns null if loading or applying fails.
        /// </summary>
        public IMBA_PartDataModel? AddPartDesignDataFromStep_ForPreview(string fileName)
        {
            int tmpUID = FindFreePartID_ForPreview();

            if (PardDesignLoader.LoadStep(fileName, tmpUID, out var part)
                == PardDesignLoader.PartLoadingResultType.Success)
            {
                // Set before the part reaches the viewer, so the preview is sent to it already
                // hidden and locked.
                part.IsVisible = false;
                part.IsLocked = true;

                if (ApplyPartDesignData_ForPreview(part.GetECOProperties().GetSourceUniqueID(), part))
                {
                    SetPartComponentsCustomColor_ForPreview(part.InternalUID);
                    return part;
                }
            }

            return null;
        }

        /// <summary>
        /// Colours every component of the preview part with the same fixed values, calling the
        /// native function that matches the geometry backend chosen by CppBridge.UseOpenCascade.
        /// </summary>
        private void SetPartComponentsCustomColor_ForPreview(int partInternalUID)
        {
            if (CppBridge.UseOpenCascade)
            {
                CppBridge.ExternalSetAssemblyComponentsCustomColor(SceneViewer, partInternalUID, 0.93f,
                   0.51f, 0.93f, 0.0f);
            }
            else
            {
                CppBridge.ExternalSetAssemblyComponentsCustomColorC3D(SceneViewer, partInternalUID, 0.93f,
                   0.51f, 0.93f, 0.0f);
            }
        }


        /// <summary>
        /// PCB counterpart of the STEP preview loader; the part gets a preview-range id and goes
        /// only into the document's preview list.
        /// </summary>
        public bool AddPartDesignDataFromPcb_ForPreview(string dataModelUniqueId, string dataModelBoardFileName, string dataModelSourceProjectFileName,
                                                        out PartDesignData partData)
        {
            int tmpUID = FindFreePartID_ForPreview();

            return (PardDesignLoader.LoadPcb_ForPreview(this, DXP.GlobalVars.Client, dataModelUniqueId, dataModelBoardFileName, dataModelSourceProjectFileName,
                       tmpUID, out partData) == PardDesignLoader.PartLoadingResultType.Success
                    && ApplyPartDesignData_ForPreview(dataModelUniqueId, partData));
        }

        /// <summary>
        /// Adds the part's exported node under the root, or under the nested document node named by
        /// its ParentMBAUniqueID.
        /// </summary>
        private void AddPartToTreeView(PartDesignData partData)
        {
            TreeViewPanelItem nodeToAdd = ExportToDocumentTreeViewPanel.GetExported(partData);
            DocumentTreeItemBase mbaTreeView = null;
            if (string.IsNullOrEmpty(partData.ParentMBAUniqueID))
            {
                mbaTreeView = TreeViewPanelDataContext;
            }
            else
            {
                var internalItemUID = FindOrAddNestedMBA(partData.ParentMBAUniqueID, out var _);
                mbaTreeView = TreeViewPanelDataContext.FindRecursiveChild(internalItemUID, TreeViewPanelItem.Type.MBA) as DocumentTreeViewPanelItem;
            }
            mbaTreeView.AddChild(TreeViewPanelDataContext.RootTreeViewModel, nodeToAdd);
        }

        /// <summary>
        /// Sends a loaded part to the viewer and, on success, adds it to the data model and tree,
        /// optionally auto-places it, resets the camera, records an OperationAddPart and recompiles
        /// the document. On failure it shows an error and returns false without touching the data
        /// model or tree.
        /// </summary>
        public bool ApplyPartDesignData(string dataModelUniqueId, PartDesignData partData,
                                        bool needCacheToOperationsStack,
                                        bool needAutoplacePart,
                                        bool useComponentHeightLimit)
        {
            // The camera is copied before the part is added so the recorded operation holds the
            // view from before the change.
            CameraState cameraBeforeMate = null;
            if (needCacheToOperationsStack)
            {
                cameraBeforeMate = new CameraState(CurrentCameraState);
            }

            DXP.Utils.PercentBeginUndeterminedOperation("Visualizing...");
            ViewerCallback.ResultCode result = AddDesignDataToViewer(partData, useComponentHeightLimit);
            DXP.Utils.PercentEndUndeterminedOperation();
            DXP.Utils.PercentBeginUndeterminedOperation("Cleaning up...");
            // Temporary export files are post-processed and deleted before the result is checked,
            // so cleanup happens on failure too.
            ExportTo3DViewer.PostProcessTemporaryFiles(partData);
            ExportTo3DViewer.DeleteExportingTemporaryFiles(partData);
            DXP.Utils.PercentEndUndeterminedOperation();

            if (result != ViewerCallback.ResultCode.SUCCESS)
            {
                MessageBoxUtils.ShowError("Unable to load " + partData.DesignFileName + ": " + result.ToFriendlyString(), "Error");
                return false;
            }

            (Document.GetState_DataModel()).AddSuperAssembly(dataModelUniqueId, partData);

            // The part enters the data model before the tree panel, then auto-placement moves only
            // this part by its internal id.
            AddPartToTreeView(partData);

            if (needAutoplacePart)
            {
                ProcessCommand(new Command(Command.CommandType.Command_AutoPlaceParts, 0, 0, partData.InternalUID.ToString()));
            }

            // The camera is reset after every successful add, whether or not auto-placement ran.
            ProcessCommand(Command.CommandType.Command_CameraReset);
            // Needs both the caller's request and no active suppression; the camera snapshot is
            // taken only when requested.
            if (needCacheToOperationsStack && !OperationsStack.PushingSuppressed)
            {
                var operationAddPart = new OperationAddPart(OperationsStack, cameraBeforeMate, partData, dataModelUniqueId);
                OperationsStack.Push(operationAddPart);
            }
            Document.CompileDocument();
            return true;
        }
        /// <summary>
        /// Preview version of ApplyPartDesignData: failure returns false silently, and success only
        /// adds the part to the document's preview list, with no tree node, operation or recompile.
        /// </summary>
        public bool ApplyPartDesignData_ForPreview(string dataModelUniqueId, PartDesignData partData)
        {
            DXP.Utils.PercentBeginUndeterminedOperation("Visualizing...");
            var result = AddDesignDataToViewer_ForPreview(partData);
            DXP.Utils.PercentEndUndeterminedOperation();
            DXP.Utils.PercentBeginUndeterminedOperation("Cleaning up...");
            ExportTo3DViewer.PostProcessTemporaryFiles(partData);
            ExportTo3DViewer.DeleteExportingTemporaryFiles(partData);
            DXP.Utils.PercentEndUndeterminedOperation();

            if (result != ViewerCallback.ResultCode.SUCCESS)
            {
                return false;
            }

            Document.AddSuperAssembly_ForPreview(dataModelUniqueId, partData);

            return true;
        }


        /// <summary>
        /// Reloads a PCB part from its source and rebuilds its viewer geometry and tree node in
        /// place. Non-PCB parts return false at once; load or viewer failures show an error and
        /// return false.
        /// </summary>
        public bool UpdatePartDesignDataFromPCB(PartDesignData partData)
        {
            if (partData.GetPartType() != TMBAPartType.ptPCB)
            {
                return false;
            }

            DXP.Utils.PercentBeginUndeterminedOperation("Updating " + partData.DesignFileName + "...");
            PardDesignLoader.PartLoadingResultType result = PardDesignLoader.UpdatePCB(this, DXP.GlobalVars.Client, partData);
            DXP.Utils.PercentEndUndeterminedOperation();

            if (result != PardDesignLoader.PartLoadingResultType.Success)
            {
                MessageBoxUtils.ShowError("Unable to update " + partData.DesignFileName + ". Please check that the file exists at the following location: " + Document.GetAbsolutePath(partData.DocumentPath), "Error");
                return false;
            }

            DXP.Utils.PercentBeginUndeterminedOperation("Visualizing...");
            ViewerCallback.ResultCode viewerResult = UpdateDesignDataInViewer(partData, true);
            DXP.Utils.PercentEndUndeterminedOperation();
            DXP.Utils.PercentBeginUndeterminedOperation("Cleaning up...");
            ExportTo3DViewer.PostProcessTemporaryFiles(partData);
            ExportTo3DViewer.DeleteExportingTemporaryFiles(partData);
            DXP.Utils.PercentEndUndeterminedOperation();

            if (viewerResult != ViewerCallback.ResultCode.SUCCESS)
            {
                MessageBoxUtils.ShowError("Unable to update " + partData.DesignFileName + ": " + viewerResult.ToFriendlyString(), "Error");
                return false;
            }

            // The tree node is replaced by a freshly exported one under the same parent, which
            // drops the hidden and transparent flags the old node had.
            var oldChild = TreeViewPanelDataContext.RootTreeViewModel.FindRecursiveChild(partData.InternalUID);
            var parent = oldChild.ParentNode;
            parent.RemoveChild(oldChild as DocumentTreeViewPanelItem);
            var newChild = ExportToDocumentTreeViewPanel.GetExported(partData);
            var insertedChild = parent.AddChild(TreeViewPanelDataContext.RootTreeViewModel, newChild);

            // Hidden and transparent states are read back from the viewer and reapplied to both
            // the new tree node and the part data; a null array is treated as empty.
            var intArray = ProcessCommand(new Command(Command.CommandType.Command_GetHiddenComponents, partData.InternalUID)).CommonIntArray;
            foreach (var hiddenComponentInternalUID in intArray ?? Enumerable.Empty<int>())
            {
                insertedChild.FindRecursiveChild(hiddenComponentInternalUID, TreeViewPanelItem.Type.Component).IsVisible = false;
                partData.GetComponent(hiddenComponentInternalUID).IsVisible = false;
            }
            intArray = ProcessCommand(new Command(Command.CommandType.Command_GetTransparentComponents, partData.InternalUID)).CommonIntArray;
            foreach (var transparentComponentInternalUID in intArray ?? Enumerable.Empty<int>())
            {
                insertedChild.FindRecursiveChild(transparentComponentInternalUID, TreeViewPanelItem.Type.Component).IsTransparent = true;
                partData.GetComponent(transparentComponentInternalUID).IsTransparent = true;
            }

            Document.CompileDocument();
            return true;
        }


        /// <summary>
        /// Copies the document to a backup next to it unless test mode is on or the user declines:
        /// Board.MbaDoc becomes Board_backup.MbaDoc in the same folder, overwriting an older
        /// backup.
        /// </summary>
        public void BackUp(string fileName)
        {
            if (CppBridge.TestMode || !MessageBoxUtils.ShowNeedBackUpDialog("This document was created in another version of MultiBoard Assembly.\nIt is recommended to create an MbaDoc backup before opening.\nIt will be saved next to your current MbaDoc.\nDo you want to create a backup?"))
            {
                return;
            }
            string path = Path.Combine(Path.GetDirectoryName(fileName), Path.GetFileNameWithoutExtension(fileName));
            string ext = Path.GetExtension(fileName);
            var backUpFileName = path + "_backup" + ext;
            File.Copy(fileName, backUpFileName, true);
        }
        /// <summary>
        /// Overload that takes the module's unique id, designator, title, board file and source
        /// project from a system design module.
        /// </summary>
        public bool AddPartDesignDataFromPCB(IDM_SystemDesignModule dataModelModule, bool needCacheToOperationsStack,
                                            bool useComponentHeightLimit,
                                            out PartDesignData partData)
        {
            return AddPartDesignDataFromPCB(dataModelModule.DM_UniqueId(),
                                    dataModelModule.DM_Designator(), dataModelModule.DM_Title(), dataModelModule.DM_BoardFileName(), dataModelModule.DM_SourceProjectFileName(), needCacheToOperationsStack, useComponentHeightLimit, out partData);
        }


        /// <summary>
        /// Loads an assembly document, either as this document's content or, with nested set, as a
        /// sub-assembly merged under the given unique id. It returns all deserialized parts,
        /// including any that failed to reach the viewer; loadedPartsDMUniqueIDs and loadedMatesIDs
        /// list what was actually added.
        /// </summary>
        public List<PartDesignData>? LoadDocumentFromFile(string fileName, out List<string> loadedPartsDMUniqueIDs, out List<int> loadedMatesIDs, bool nested
            , bool needAutoplaceParts = false
            , string dataModelUniqueId = "", string dataModelDesignator = "", string dataModelTitle = "")
        {
            var legacyMBALoader = new LegacyMBALoader(fileName);
            // Documents in the old format are refused: both out lists and the return value are
            // null.
            if (legacyMBALoader.IsLegacyDocument())
            {
                MessageBoxUtils.ShowLegacyWarning("The document that you're trying to load was created by the old version of MultiBoard Assembly.\nPlease run \"Design -> Import\" to convert it to the current version");
                loadedPartsDMUniqueIDs = null;
                loadedMatesIDs = null;
                return null;
            }

            if (nested)
            {
                AnalyticsMonitor.TrackFeature("NestedMultiBoardProject");
            }

            loadedPartsDMUniqueIDs = new List<string>();
            loadedMatesIDs = new List<int>();

            DXP.Utils.PercentBeginUndeterminedOperation("Loading MBA document...");
            // Deserialization only fills the out values here; nothing reaches the viewer, data
            // model or tree until the steps below.
            DataModelSerializer.Deserialize(this, Document.GetState_DataModel(),
                                            fileName,
                                            out List<PartDesignData> loadedSuperassemblies,
                                            out MatesCollection loadedMates, out DocumentTreeNode loadedTree,
                                            out DocumentSettings loadedSettings,
                                            out ViewConfiguration loadedViewConfig,
                                            out DocumentData loadedDocumentData,
                                            out bool IsNeedBackUp);


            // The serializer decides whether a backup is offered, and the backup is made before
            // any loaded data is applied.
            if (IsNeedBackUp)
            {
              BackUp(fileName);
            }
            UpdateDocumentTree(fileName, nested, dataModelUniqueId, dataModelDesignator, dataModelTitle, loadedTree);
            // Document settings and view configuration from a nested file are ignored, so the
            // outer document keeps its own units and view.
            if (!nested && loadedSettings is not null)
            {
                (Document.GetState_DataModel() as MBA2DocumentDataModel).SetDocumentSettings(loadedSettings);
                ProcessCommand(new Command(Command.CommandType.Command_SetDisplayUnits, (int)loadedSettings.MeasurementSystem));
            }
            if (!nested && loadedViewConfig is not null)
            {
                ViewConfig.CopyFrom(loadedViewConfig);
                ConfigurationViewModel.Reload();
            }
            // Document data is copied even for nested loads, and the flag records that the unique
            // id came from a file.
            if (loadedDocumentData is not null)
            {
                Document.DocumentData.CopyFrom(loadedDocumentData);
                Document.HasUniqueIdLoadedFromFile = true;
            }
            DXP.Utils.PercentEndUndeterminedOperation();

            // The progress range is sized at 100 steps per loaded part.
            DXP.Utils.PercentInit("Loading MBA document...", loadedSuperassemblies.Count * 100);

            // Maps each part's internal id from the file to the id it gets here, so mates can be
            // re-linked to the new ids.
            var loadedSuperassembliesIDs = new Dictionary<int, int>();

            foreach (var boardData in loadedSuperassemblies)
            {
                var boardType = boardData.GetPartType();
                // Only PCB and STEP parts are loaded; other part types are passed over without a
                // message.
                if (boardType == TMBAPartType.ptPCB || boardType == TMBAPartType.ptSTEP)
                {
                    // For nested loads the part is rewritten to belong to the outer document: its
                    // source unique id gets the prefix "outerId+" (P7 loaded under M1 becomes
                    // M1+P7), and designator and title come from the nested module.
                    if (nested)
                    {
                        if (string.IsNullOrEmpty(boardData.ParentMBAUniqueID))
                        {
                            boardData.ParentMBAUniqueID = dataModelUniqueId;
                        }
                        boardData.EcoProps.SetSourceUniqueID(boardData.EcoProps.GetSourceUniqueID().Insert(0, $"{dataModelUniqueId}+"));
                        boardData.EcoProps.SetDesignator(dataModelDesignator);
                        boardData.SetTitle(dataModelTitle);
                        boardData.SetParentDocumentPath(Document.GetRelativePath(fileName));
                        // The part's path is stored relative to the nested file; it is made
                        // absolute from that file's folder and then made relative to this
                        // document.
                        var initialPath = StringExtensions.GetAbsolutePath(Path.GetDirectoryName(fileName), boardData.GetDocumentPath());
                        boardData.SetDocumentPath(Document.GetRelativePath(initialPath));
                    }

                    // A new id is taken for each part. The data model only grows once a part is
                    // added below, so a part that fails leaves its id free for the next one.
                    var freeSuperassemblyUID = FindFreePartID();
                    var oldUID = boardData.InternalUID;
                    boardData.InternalUID = freeSuperassemblyUID;
                    var result = ViewerCallback.ResultCode.UNKNOWN_ERROR;

                    // The viewer add and the cleanup run inside FakeProgressBar.Start; the result
                    // is read back through the captured variable after Start returns.
                    new FakeProgressBar().Start(() =>
                    {
                        result = AddDesignDataToViewer(boardData, false);
                        ExportTo3DViewer.PostProcessTemporaryFiles(boardData);
                        ExportTo3DViewer.DeleteExportingTemporaryFiles(boardData);
                    }, 1000);

                    // A part that fails is reported and skipped, so it is missing from the id map,
                    // the data model and the tree.
                    if (result != ViewerCallback.ResultCode.SUCCESS)
                    {
                        MessageBoxUtils.Show("Unable to load " + boardData.DesignFileName + ": " + result.ToFriendlyString(),
                                        "Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                        continue;
                    }

                    loadedSuperassembliesIDs.Add(oldUID, freeSuperassemblyUID);
                    loadedPartsDMUniqueIDs.Add(boardData.EcoProps.GetSourceUniqueID());

                    (Document.GetState_DataModel()).AddSuperAssembly(boardData.EcoProps.GetSourceUniqueID(), boardData);

                    AddPartToTreeView(boardData);
                }

            }

            // Mates from the file are added with their part ids translated through the map; the
            // collection reports whether any use the legacy format.
            bool legacyMatesExist;
            (Document.GetState_DataModel() as MBA2DocumentDataModel).GetMates().AddMatesWithCorrection(loadedSuperassembliesIDs, loadedMates,
                                                                                                Document, out legacyMatesExist);

            // Legacy mates are dropped entirely, and the user may choose to auto-place the loaded
            // parts one by one.
            if (legacyMatesExist)
            {
                (Document.GetState_DataModel() as MBA2DocumentDataModel).GetMates().MatingPairs.Clear();

                if (!CppBridge.TestMode && MessageBoxUtils.ShowLegacyConstraintsDialog("The document that you're trying to load was created by the old version of MultiBoard Assembly.\nMating constraints will be removed. Do you want dissasamble your assembly?"))
                {
                    foreach (var part in loadedSuperassemblies)
                    {
                        // string.Join with a single int gives just that id, so each part is
                        // auto-placed by its own command.
                        ProcessCommand(new Command(Command.CommandType.Command_AutoPlaceParts, 0, 0, string.Join(",", part.InternalUID)));
                    }
                }
            }
            else
            {
                // All loaded mates are sent to the viewer in one command; mates the viewer reports
                // back as deleted are removed from both the loaded and the document collections.
                var matesertion = ProcessCommand(new Command(Command.CommandType.Command_AddMates, 0, 0, loadedMates.ToStr()));
                if (matesertion?.DeletedMates != null)
                {
                    foreach (var matindex in matesertion.DeletedMates)
                    {
                        var deletedMate = loadedMates.FindMate(matindex);
                        loadedMates.RemoveMate(deletedMate);
                        (Document.GetState_DataModel() as MBA2DocumentDataModel).GetMates().RemoveMate(deletedMate);
                    }
                }

                // Walks every mate in the document, not only the loaded ones, so mates already
                // present are registered and shown in the tree again as well.
                var mates = (Document.GetState_DataModel() as MBA2DocumentDataModel).GetMates().GetMatesList();

                foreach (var loadedMatingPair in loadedMates.MatingPairs)
                {
                    loadedMatesIDs.Add(loadedMatingPair.MateID);
                }

                foreach (var mate in mates)
                {
                    // A loaded nested mate without an owner is assigned to the nested document, so
                    // ApplyMatingPairToTreeView puts it under that document's node.
                    if (nested && string.IsNullOrEmpty(mate.ParentMBAUniqueID) && loadedMates.MatingPairs.Contains(mate))
                    {
                        mate.ParentMBAUniqueID = dataModelUniqueId;
                    }
                    RegistryMate(mate);
                    ApplyMatingPairToTreeView(mate);
                }
            }

            // Auto-placement covers all deserialized parts in one command with comma-separated
            // ids.
            if (needAutoplaceParts)
            {
                ProcessCommand(new Command(Command.CommandType.Command_AutoPlaceParts, 0, 0,
                                            string.Join(",", loadedSuperassemblies.Select(p => p.InternalUID))));
            }

            // A freshly loaded document starts unmodified, and the camera is reset once loading
            // has finished.
            Document.SetModified(false);
            DXP.Utils.PercentFinish();
            ProcessCommand(Command.CommandType.Command_CameraReset);
            return loadedSuperassemblies;
        }



        /// <summary>
        /// Same flow as LoadDocumentFromFile but with the C3D deserializer: no backup check and no
        /// legacy-mate branch, so loaded mates always go to the viewer.
        /// </summary>
        public List<PartDesignData>? LoadDocumentFromFileC3D(string fileName, out List<string> loadedPartsDMUniqueIDs,
                                                                  out List<int> loadedMatesIDs, bool nested, bool needAutoplaceParts = false,
                                                                  string dataModelUniqueId = "", string dataModelDesignator = "", string dataModelTitle = "")
        {
            var legacyMBALoader = new LegacyMBALoader(fileName);
            if (legacyMBALoader.IsLegacyDocument())
            {
                MessageBoxUtils.ShowLegacyWarning("The document that you're trying to load was created by the old version of MultiBoard Assembly.\nPlease run \"Design -> Import\" to convert it to the current version");
                loadedPartsDMUniqueIDs = null;
                loadedMatesIDs = null;
                return null;
            }

            if (nested)
            {
                AnalyticsMonitor.TrackFeature("NestedMultiBoardProject");
            }

            loadedPartsDMUniqueIDs = new List<string>();
            loadedMatesIDs = new List<int>();

            DXP.Utils.PercentBeginUndeterminedOperation("Loading MBA document...");
            // Unlike the other deserializer, this one reports no backup flag, so no backup is
            // offered.
            DataModelSerializer.DeserializeC3D(this, Document.GetState_DataModel(), fileName,
                                                out List<PartDesignData> loadedSuperassemblies,
                                                out MatesCollection loadedMates, out DocumentTreeNode loadedTree,
                                                out DocumentSettings loadedSettings,
                                                out ViewConfiguration loadedViewConfig,
                                                out DocumentData loadedDocumentData);

            UpdateDocumentTree(fileName, nested, dataModelUniqueId, dataModelDesignator, dataModelTitle, loadedTree);
            if (!nested && loadedSettings is not null)
            {
                (Document.GetState_DataModel() as MBA2DocumentDataModel).SetDocumentSettings(loadedSettings);
                ProcessCommand(new Command(Command.CommandType.Command_SetDisplayUnits, (int)loadedSettings.MeasurementSystem));
            }
            if (!nested && loadedViewConfig is not null)
            {
                ViewConfig.CopyFrom(loadedViewConfig);
                ConfigurationViewModel.Reload();
            }
            if (loadedDocumentData is not null)
            {
                Document.DocumentData.CopyFrom(loadedDocumentData);
                Document.HasUniqueIdLoadedFromFile = true;
            }
            DXP.Utils.PercentEndUndeterminedOperation();

            DXP.Utils.PercentInit("Loading MBA document...", loadedSuperassemblies.Count * 100);

            var loadedSuperassembliesIDs = new Dictionary<int, int>();

            foreach (var boardData in loadedSuperassemblies)
            {
                var boardType = boardData.GetPartType();
                if (boardType == TMBAPartType.ptPCB || boardType == TMBAPartType.ptSTEP)
                {
                    if (nested)
                    {
                        if (string.IsNullOrEmpty(boardData.ParentMBAUniqueID))
                        {
                            boardData.ParentMBAUniqueID = dataModelUniqueId;
                        }
                        boardData.EcoProps.SetSourceUniqueID(boardData.EcoProps.GetSourceUniqueID().Insert(0, $"{dataModelUniqueId}+"));
                        boardData.EcoProps.SetDesignator(dataModelDesignator);
                        boardData.SetTitle(dataModelTitle);
                        boardData.SetParentDocumentPath(Document.GetRelativePath(fileName));
                        var initialPath = StringExtensions.GetAbsolutePath(Path.GetDirectoryName(fileName), boardData.GetDocumentPath());
                        boardData.SetDocumentPath(Document.GetRelativePath(initialPath));
                    }

                    var freeSuperassemblyUID = FindFreePartID();
                    var oldUID = boardData.InternalUID;
                    boardData.InternalUID = freeSuperassemblyUID;
                    var result = ViewerCallback.ResultCode.UNKNOWN_ERROR;
                    new FakeProgressBar().Start(() =>
                    {
                        result = AddDesignDataToViewer(boardData, false);
                        ExportTo3DViewer.PostProcessTemporaryFiles(boardData);
                        ExportTo3DViewer.DeleteExportingTemporaryFiles(boardData);
                    }, 1000);

                    if (result != ViewerCallback.ResultCode.SUCCESS)
                    {
                        MessageBoxUtils.Show("Unable to load " + boardData.DesignFileName + ": " + result.ToFriendlyString(),
                                        "Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                        continue;
                    }

                    loadedSuperassembliesIDs.Add(oldUID, freeSuperassemblyUID);
                    loadedPartsDMUniqueIDs.Add(boardData.EcoProps.GetSourceUniqueID());

                    (Document.GetState_DataModel()).AddSuperAssembly(boardData.EcoProps.GetSourceUniqueID(), boardData);

                    AddPartToTreeView(boardData);
                }

            }

            (Document.GetState_DataModel() as MBA2DocumentDataModel).GetMates().AddMatesWithCorrectionC3D(loadedSuperassembliesIDs, loadedMates);

            // Mates re-linked by AddMatesWithCorrectionC3D are sent in one command, and
            // viewer-rejected ones are then removed from both collections.
            var matesertionC3D = ProcessCommand(new Command(Command.CommandType.Command_AddMates, 0, 0, loadedMates.ToStr()));

            if (matesertionC3D?.DeletedMates != null)
            {
                foreach (var matindex in matesertionC3D.DeletedMates)
                {
                    var deletedMate = loadedMates.FindMate(matindex);
                    loadedMates.RemoveMate(deletedMate);
                    (Document.GetState_DataModel() as MBA2DocumentDataModel).GetMates().RemoveMate(deletedMate);
                }
            }
            var matesC3D = (Document.GetState_DataModel() as MBA2DocumentDataModel).GetMates().GetMatesList();

            foreach (var loadedMatingPair in loadedMates.MatingPairs)
            {
                loadedMatesIDs.Add(loadedMatingPair.MateID);
            }

            foreach (var mate in matesC3D)
            {
                if (nested && string.IsNullOrEmpty(mate.ParentMBAUniqueID) && loadedMates.MatingPairs.Contains(mate))
                {
                    mate.ParentMBAUniqueID = dataModelUniqueId;
                }
                RegistryMate(mate);
                ApplyMatingPairToTreeView(mate);
            }

            if (needAutoplaceParts)
            {
                ProcessCommand(new Command(Command.CommandType.Command_AutoPlaceParts, 0, 0, string.Join(",", loadedSuperassemblies.Select(p => p.InternalUID))));
            }

            Document.SetModified(false);
            DXP.Utils.PercentFinish();
            ProcessCommand(Command.CommandType.Command_CameraReset);
            return loadedSuperassemblies;
        }

        /// <summary>
        /// Walks the document tree and creates a panel node for each nested document that has no
        /// panel id yet. Nodes that already have one are left alone, so repeated calls add only
        /// what is missing.
        /// </summary>
        public void AddMissingMBATreeViewNodes()
        {
            (Document.GetState_DataModel() as MBA2DocumentDataModel).GetTree().Traverse((node, parent) =>
            {
                // The root node has no parent and is skipped; only nodes below it get panel nodes.
                if (parent != null)
                {
                    DocumentTreeItemBase parentNode = null;
                    // Children of the node named "Root" go directly under the panel root; others
                    // go under their parent's nested document node, which must already exist in
                    // the panel.
                    if (parent.Name == "Root")
                    {
                        parentNode = TreeViewPanelDataContext;
                    }
                    else
                    {
                        var internalItemUID = FindOrAddNestedMBA(parent.DataModelUniqueId, out var _);
                        parentNode = TreeViewPanelDataContext.FindRecursiveChild(internalItemUID, TreeViewPanelItem.Type.MBA);
                    }

                    // isMissingMBATreeViewNode is true only when this call allocated the id, which
                    // is the signal to create the panel node.
                    var internalUID = FindOrAddNestedMBA(node.DataModelUniqueId, out var isMissingMBATreeViewNode);
                    if (isMissingMBATreeViewNode)
                    {
                        TreeViewPanelItem nodeToAdd = ExportToDocumentTreeViewPanel.CreateMBANode(node.GetName(), internalUID);
                        parentNode.AddChild(TreeViewPanelDataContext.RootTreeViewModel, nodeToAdd);
                    }
                }
            }, null);
        }


        /// <summary>
        /// Top-level loads replace the document tree with the loaded one; nested loads wrap the
        /// loaded tree's children in a new node named after the file and append it to the existing
        /// tree. In both cases the panel is then synced.
        /// </summary>
        private void UpdateDocumentTree(string fileName, bool nested, string dataModelUniqueId,
                                        string dataModelDesignator, string dataModelTitle, DocumentTreeNode tree)
        {
            var documentData = Document.GetState_DataModel() as MBA2DocumentDataModel;

            if (!nested)
            {
                documentData.SetTree(tree);
            }
            else
            {
                var documentTreeNode = new DocumentTreeNode(dataModelUniqueId, Path.GetFileName(fileName),
                    dataModelDesignator, dataModelTitle);

                // The children collection of the loaded tree is reused directly rather than
                // rebuilt; the loaded root node itself is not kept.
                documentTreeNode.Children = tree.Children;
                documentData.GetTree().AddChild(documentTreeNode);
            }

            AddMissingMBATreeViewNodes();
        }

        /// <summary>
        /// Returns the panel id of a nested document node, allocating one below every existing id
        /// when the unique id is new. With an empty map the first id is -1001, the next -1002, and
        /// so on, always staying below the Mates list id -1000.
        /// </summary>
        public int FindOrAddNestedMBA(string nestedMBAUniqueID, out bool isNew)
        {
            isNew = false;
            if (!nestedMBAIDsMap.ContainsKey(nestedMBAUniqueID))
            {
                // Starting at -1000 and taking the minimum means a new id is one below the lowest
                // id in use, or -1001 if none is lower.
                var maxID = -1000;
                foreach (var id in nestedMBAIDsMap.Values)
                {
                    maxID = Math.Min(maxID, id);
                }

                nestedMBAIDsMap.Add(nestedMBAUniqueID, maxID - 1);
                isNew = true;
            }

            return nestedMBAIDsMap[nestedMBAUniqueID];
        }

        /// <summary>
        /// Removes a super assembly from the viewer by internal id only; data model and tree are
        /// untouched, and subscribers get PartRemovedMessage.
        /// </summary>
        internal void RemovePartFromViewer(int internalUID)
        {
            ProcessCommand(new Command(Command.CommandType.Command_RemoveSuperassembly, internalUID));
            Broadcast(new PartRemovedMessage());
        }

        /// <summary>
        /// Null-safe variant that also repaints the form after removal.
        /// </summary>
        private void RemoveDesignDataFromViewer(PartDesignData removedBoardDesignData)
        {
            if (removedBoardDesignData is null)
            {
                return;
            }

            ProcessCommand(new Command(Command.CommandType.Command_RemoveSuperassembly, removedBoardDesignData.InternalUID));


            DocumentViewForm?.Invalidate();
            Broadcast(new PartRemovedMessage());
        }

        /// <summary>
        /// Exports the part to the viewer's format, adds it as a board super assembly and returns
        /// the native result code. Exported objects are freed right after the native call, and
        /// subscribers are notified whatever code the native add returned.
        /// </summary>
        private ViewerCallback.ResultCode AddDesignDataToViewer(PartDesignData boardData, bool useComponentHeightLimit)
        {
            ExportTo3DViewer.GetExported(boardData, out var exportedPCBBoard, out var exportedObjects);
            var boardPartResult = CppBridge.AddBoardSuperassembly(SceneViewer, exportedPCBBoard);

            exportedObjects.FreeAllocatedObjects();

            if (useComponentHeightLimit)
            {
                // The height-limit pass runs only if the caller asks and the global import option
                // is enabled.
                ApplyComponentHeightLimit_underLockedRendering(boardData);
            }

            DocumentViewForm?.Invalidate();
            Broadcast(new PartAddedMessage());
            return (ViewerCallback.ResultCode)boardPartResult;
        }

        /// <summary>
        /// Preview counterpart using the preview exporter; it always enters the height-limit pass,
        /// which still checks the global import option.
        /// </summary>
        private ViewerCallback.ResultCode AddDesignDataToViewer_ForPreview(PartDesignData boardData)
        {
            ExportTo3DViewer.GetExported_ForPreview(boardData, out var exportedPCBBoard, out var exportedObjects);
            var boardPartResult = CppBridge.AddBoardSuperassembly(SceneViewer, exportedPCBBoard);

            exportedObjects.FreeAllocatedObjects();

            ApplyComponentHeightLimit_underLockedRendering(boardData);
            DocumentViewForm?.Invalidate();
            Broadcast(new PartAddedMessage());
            return (ViewerCallback.ResultCode)boardPartResult;
        }

        /// <summary>
        /// Removes components whose height above the board face is below the import limit, together
        /// with every mate on them. Viewer calls go through the path that does not apply callbacks.
        /// </summary>
        private void ApplyComponentHeightLimit_underLockedRendering(PartDesignData part)
        {
            IMBA_PCBImportOptions options = ServerModule.GetState_GlobalGeneralConfiguration().GetState_PCBImportOptions();
            // With the option off the method returns here, so RemoveUnusedModels below is skipped
            // too.
            if (!options.GetState_ImportUseComponentHeightLimit())
            {
                return;
            }

            var maxAllowedHeightMm = options.GetState_ImportComponentHeightLimit();
            // The viewer returns component heights as an int array, read below as a
            // component-id-to-height dictionary.
            var result = ProcessCommand_internalWithoutLocking(new Command(Command.CommandType.Command_GetComponentHeightsFromBoardface, part.InternalUID));

            if (result.CommonIntArraySize > 0)
            {
                var arrayPart = "";

                var heights = result.GetCommonIntArrayFormattedAsDict();

                foreach (var componentUID in heights.Keys)
                {
                    // Raw heights are scaled by 0.0001 before comparing with the limit: a raw
                    // value of 15000 becomes 1.5 and is removed when the limit is 2.
                    if (0.0001f * heights[componentUID] < maxAllowedHeightMm)
                    {
                        var mates = (Document.GetState_DataModel() as MBA2DocumentDataModel).GetMates().FindMates(part.InternalUID, componentUID);

                        foreach (var mate in mates)
                        {
                            cachedMates.Remove(mate);
                            RemoveMatingPairFromTreeView(mate);
                            (Document.GetState_DataModel() as MBA2DocumentDataModel).GetMates().RemoveMate(mate);
                            // A removed mate that is the current mate is cleared and the views are
                            // told to refresh the properties panel.
                            if (mate == CurrentMate)
                            {
                                CurrentMate = null;
                                Document.NotifyViews(new UpdateIPPMessage());
                            }
                        }

                        part.Components.Remove(part.GetComponent(componentUID));
                        // Ids accumulate with a leading separator: components 4 and 9 give ";4;9",
                        // and the first character is stripped below to give "4;9".
                        arrayPart = arrayPart + ";" + componentUID.ToString();
                    }
                }

                if (arrayPart.Length > 0)
                {
                    arrayPart = arrayPart.Remove(0, 1);

                    // All low components are removed from the viewer in one command; nothing is
                    // sent when none fell under the limit.
                    ProcessCommand_internalWithoutLocking(new Command(Command.CommandType.Command_RemoveComponents, part.InternalUID, 0, arrayPart, null, null));
                }
            }

            // Runs whether or not components were removed, as long as the option is enabled.
            part.RemoveUnusedModels();
        }

        /// <summary>
        /// Pushes updated part geometry to the viewer. The native update can report deleted mates
        /// and remapped component ids, which are applied to the data model before the cached
        /// callbacks are freed.
        /// </summary>
        private ViewerCallback.ResultCode UpdateDesignDataInViewer(PartDesignData boardData, bool useComponentHeightLimit)
        {
            ExportTo3DViewer.GetExported(boardData, out var exportedPCBBoard, out var exportedObjects);
            var intResult = CppBridge.UpdateBoardSuperassembly(SceneViewer, exportedPCBBoard, out var resultPtr);

            // The result pointer is wrapped with no originating command, so the callback carries
            // only what the update reports.
            var deletedMates = ViewerCallback.ViewerCallback.FromPtr(this, null, resultPtr);
            if (deletedMates?.DeletedMates != null)
            {
                foreach (var mateIdToDelete in deletedMates.DeletedMates)
                {
                    var mate = (Document.GetState_DataModel() as MBA2DocumentDataModel).GetMates().FindMate(mateIdToDelete);
                    // RemoveMatingPair also removes from tree and cache, and pushes an operation
                    // unless the caller suppressed pushing.
                    RemoveMatingPair(mate);
                }
            }

            if (deletedMates?.CommonIntArraySize > 0)
            {
                // Component ids that changed in the viewer are remapped in the part data through
                // the id dictionary.
                boardData.UpdateComponentUIDs(deletedMates.GetCommonIntArrayFormattedAsDict());
            }

            // Freed explicitly here because this path does not go through
            // ProcessCommand_internalWithoutLocking, which frees them otherwise.
            CppBridge.DeleteCachedCallbacks(SceneViewer);

            exportedObjects.FreeAllocatedObjects();

            if (useComponentHeightLimit)
            {
                ApplyComponentHeightLimit_underLockedRendering(boardData);
            }

            DocumentViewForm?.Invalidate();

            return (ViewerCallback.ResultCode)intResult;
        }

        /// <summary>
        /// Counts selected parts and selected components independently: a selected part with two
        /// selected components counts as 3.
        /// </summary>
        public int GetSelectedCount()
        {
            int count = 0;
            var parts = (Document.GetState_DataModel() as MBA2DocumentDataModel).GetSuperAssembliesList();

            foreach (var part in parts)
            {
                var boardData = part as PartDesignData;
                if (boardData.IsSelected)
                {
                    count += 1;
                }

                foreach (var component in boardData.Components)
                {
                    if (component.IsSelected)
                    {
                        count += 1;
                    }
                }
            }

            return count;
        }

        /// <summary>
        /// True when nothing is selected; false as soon as one selected part or component is
        /// hidden.
        /// </summary>
        public bool AllSelectedVisible()
        {
            var parts = (Document.GetState_DataModel() as MBA2DocumentDataModel).GetSuperAssembliesList();
            foreach (var part in parts)
            {
                var boardData = part as PartDesignData;
                if (boardData.IsSelected)
                {
                    if (!boardData.IsVisible)
                    {
                        return false;
                    }
                }

                foreach (var component in boardData.Components)
                {
                    if (component.IsSelected && !component.IsVisible)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Changes only data model flags; the viewer is updated separately by
        /// UpdateVisibilityFromDataTo3DViewer.
        /// </summary>
        public void SetSelectedItemsVisibility(bool visible)
        {
            var parts = (Document.GetState_DataModel() as MBA2DocumentDataModel).GetSuperAssembliesList();
            foreach (var part in parts)
            {
                var boardData = part as PartDesignData;
                if (boardData.IsSelected)
                {
                    boardData.IsVisible = visible;
                }

                foreach (var component in boardData.Components)
                {
                    if (component.IsSelected)
                    {
                        component.IsVisible = visible;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the viewer selection string: each entry is
        /// type,superassembly,component,face,glyph ended by "|", after a leading "|". Two entries
        /// give "|t,s,c,f,g|t,s,c,f,g|"; an empty list gives "|".
        /// </summary>
        public string SelectionsToStr(List<Selection> selections)
        {
            string selectionsText = "|";

            foreach (var selection in selections)
            {
                selectionsText += ((int)selection.TypeOfSelection).ToString() + ",";
                selectionsText += selection.SuperassemblyUID.ToString() + ",";
                selectionsText += selection.ComponentUID.ToString() + ",";
                selectionsText += selection.FaceNum.ToString() + ",";
                selectionsText += selection.FaceGlyphIndex.ToString() + "|";
            }

            return selectionsText;
        }

        /// <summary>
        /// Resets every tree node to visible, then hides the nodes of parts and components the data
        /// model marks hidden.
        /// </summary>
        public void UpdateVisibilityFromDataToTreeView()
        {
            TreeViewPanelDataContext.FullResetVisibility();

            var parts = (Document.GetState_DataModel() as MBA2DocumentDataModel).GetSuperAssembliesList();
            foreach (var part in parts)
            {
                var boardData = part as PartDesignData;
                if (!boardData.IsVisible)
                {
                    // Part nodes are searched as PCB boards first and then as STEP files with the
                    // same id.
                    var boardTreeModel = TreeViewPanelDataContext.FindRecursiveChild(boardData.InternalUID,
                                        TreeViewPanelItem.Type.PCBBoard);
                    if (boardTreeModel is null)
                    {
                        boardTreeModel = TreeViewPanelDataContext.FindRecursiveChild(boardData.InternalUID,
                            TreeViewPanelItem.Type.Stepfile);
                    }
                    boardTreeModel.IsVisible = false;
                }

                foreach (var component in boardData.Components)
                {
                    if (!component.IsVisible)
                    {
                        // Hidden components are looked up under PCB board nodes only; a STEP file
                        // node has no component nodes.
                        var boardTreeModel = TreeViewPanelDataContext.FindRecursiveChild(boardData.InternalUID,
                                            TreeViewPanelItem.Type.PCBBoard);
                        var componentTreeModel = boardTreeModel?.FindRecursiveChild(
                                            component.InternalUID,
                                            TreeViewPanelItem.Type.Component);
                        if (componentTreeModel != null)
                            componentTreeModel.IsVisible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Resets data model visibility, then copies each invisible tree node back to its part or
        /// component.
        /// </summary>
        public void UpdateVisibilityFromTreeViewToData()
        {
            Document.FullResetVisibility();
            var boardNodes = TreeViewPanelDataContext.FindRecursiveChildren(TreeViewPanelItem.Type.PCBBoard);
            boardNodes.AddRange(TreeViewPanelDataContext.FindRecursiveChildren(TreeViewPanelItem.Type.Stepfile));
            foreach (var boardNode in boardNodes)
            {
                var boardData = (Document.GetState_DataModel() as MBA2DocumentDataModel).GetSuperAssembly(boardNode.TreeDataModelItem.InternalItemUID);
                var invisibleChildren = boardNode.CollectInvisible();
                // A board or STEP entry among the invisible nodes marks the whole part hidden.
                if (invisibleChildren.ContainsKey(TreeViewPanelItem.Type.PCBBoard))
                {
                    boardData.IsVisible = false;
                }
                else if (invisibleChildren.ContainsKey(TreeViewPanelItem.Type.Stepfile))
                {
                    boardData.IsVisible = false;
                }

                if (invisibleChildren.ContainsKey(TreeViewPanelItem.Type.Component))
                {
                    foreach (var componentNode in invisibleChildren[TreeViewPanelItem.Type.Component])
                    {
                        boardData.GetComponent(componentNode.TreeDataModelItem.InternalItemUID).IsVisible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Sends the visibility of preview parts to the viewer; the preview list items are cast to
        /// part models first.
        /// </summary>
        public void UpdateVisibility_ForPreview()
        {
            var parts = (Document.GetSuperAssemblies_ForPreview() as MBA2ArrayList).Items.Cast<IMBA_PartDataModel>();
            UpdateVisibility(parts);
        }

        public void UpdateVisibilityFromDataTo3DViewer()
        {
            var parts = (Document.GetState_DataModel() as MBA2DocumentDataModel).GetSuperAssembliesList();
            UpdateVisibility(parts);
        }

        /// <summary>
        /// Sends one Update_Visibility command listing hidden parts as "S,part|" and hidden
        /// components as "C,part,component|" after a leading "|". Part 3 hidden plus component 8 of
        /// part 5 give "|S,3|C,5,8|".
        /// </summary>
        private void UpdateVisibility(IEnumerable<IMBA_PartDataModel> parts)
        {
            string hiddenItems = "|";
            foreach (var part in parts)
            {
                var boardData = part as PartDesignData;
                if (!boardData.IsVisible)
                {
                    hiddenItems += "S," + boardData.InternalUID.ToString() + "|";
                }

                foreach (var component in boardData.Components)
                {
                    if (!component.IsVisible)
                    {
                        hiddenItems += "C," + boardData.InternalUID.ToString() + "," + component.InternalUID.ToString() + "|";
                    }
                }
            }

            ProcessCommand(new Command(Command.CommandType.Update_Visibility, 0, 0, hiddenItems));
        }

        /// <summary>
        /// Mates already shown in the viewer's placement restorer. UpdateSelectionFromTreeView
        /// resets the restorer when a cached mate is picked again, and removals drop mates from
        /// this set.
        /// </summary>
        private HashSet<MatingPair> cachedMates = new HashSet<MatingPair>();

        /// <summary>
        /// Adds the mate once; a mate already present is ignored.
        /// </summary>
        public void RegistryMate(MatingPair mate)
        {
            if (!cachedMates.Contains(mate))
            {
                cachedMates.Add(mate);
            }
        }

        /// <summary>
        /// Leaves mating or measuring modes for the matching move mode, keeping the edited part for
        /// component modes; other modes are unchanged.
        /// </summary>
        private void StopIntermediateActions()
        {
            switch (OperationMode)
            {
                case OperationMode.MateAssemblies:
                case OperationMode.MeasureDistance:
                    SwitchMode(OperationMode.MoveAssemblies);
                    break;
                case OperationMode.MateComponents:
                case OperationMode.MeasureDistanceMoveComponents:
                    SwitchMode(OperationMode.MoveComponents, EditingPartUID);
                    break;
            }
        }

        /// <summary>
        /// Rebuilds viewer highlighting and selection from the tree's selected items. Nets, net
        /// classes, layers and mate glyphs are highlighted; parts are selected; components and
        /// mated items are selected or highlighted depending on EditingPartUID.
        /// </summary>
        public void UpdateSelectionFromTreeView(bool highlightOnly = false)
        {
            var types = TreeViewPanelDataContext.CollectSelected();
            var highlighting = "|";
            var selection = "|";
            // Only the first selected mate becomes CurrentMate, even when several mate nodes are
            // selected.
            if (types.ContainsKey(TreeViewPanelItem.Type.MatingPair))
            {
                int uid = types[TreeViewPanelItem.Type.MatingPair].First().TreeDataModelItem.InternalItemUID;
                var selectedMate = (Document.GetState_DataModel() as MBA2DocumentDataModel).GetMates().GetMate(uid);
                // Picking the same mate again changes nothing; a different mate hides the distance
                // setter and ends any mating or measuring mode.
                if (CurrentMate?.MateID != selectedMate.MateID)
                {
                    CurrentMate = selectedMate;
                    MatingDistanceSetter.Hide();
                    // A mate already cached has its viewer restorer reset; a new one is only added
                    // to the cache.
                    if (cachedMates.Contains(selectedMate))
                    {
                        ResetViewersMatingPlaceRestorer();
                    }
                    else
                    {
                        cachedMates.Add(selectedMate);
                    }
                    StopIntermediateActions();
                }
                // Brings this document to the front whenever any mate is selected, changed or not.
                DXP.GlobalVars.Client.ShowDocument(Document);
            }
            else
            {
                // No selected mate clears CurrentMate and resets the restorer.
                CurrentMate = null;
                MatingDistanceSetter.Hide();
                ResetViewersMatingPlaceRestorer();
            }

            // A selected net class highlights every net under it, each as "Net,board,net|", taking
            // the board from the nearest PCB board ancestor.
            if (types.ContainsKey(TreeViewPanelItem.Type.NetClass))
            {
                foreach (var netClassNode in types[TreeViewPanelItem.Type.NetClass])
                {
                    var board = netClassNode.FindParentByType(TreeViewPanelItem.Type.PCBBoard);
                    int boardUID = board.TreeDataModelItem.InternalItemUID;
                    var nets = netClassNode.FindChildren(TreeViewPanelItem.Type.Net);
                    foreach (var net in nets)
                    {
                        highlighting += "Net," + boardUID.ToString() + "," + net.TreeDataModelItem.InternalItemUID.ToString() + "|";
                    }
                }
            }

            if (types.ContainsKey(TreeViewPanelItem.Type.Net))
            {
                foreach (var netNode in types[TreeViewPanelItem.Type.Net])
                {
                    var board = netNode.FindParentByType(TreeViewPanelItem.Type.PCBBoard);
                    int boardUID = board.TreeDataModelItem.InternalItemUID;
                    highlighting += "Net," + boardUID.ToString() + "," + netNode.TreeDataModelItem.InternalItemUID.ToString() + "|";
                }
            }

            if (types.ContainsKey(TreeViewPanelItem.Type.Layer))
            {
                foreach (var layerNode in types[TreeViewPanelItem.Type.Layer])
                {
                    var board = layerNode.FindParentByType(TreeViewPanelItem.Type.PCBBoard);
                    int boardUID = board.TreeDataModelItem.InternalItemUID;
                    highlighting += "Layer," + boardUID.ToString() + "," + layerNode.TreeDataModelItem.InternalItemUID.ToString() + "|";
                }
            }

            // Parts are selected as "Board,id|"; STEP files use the same prefix as PCB boards.
            if (types.ContainsKey(TreeViewPanelItem.Type.PCBBoard))
            {
                foreach (var boardNode in types[TreeViewPanelItem.Type.PCBBoard])
                {
                    selection += "Board,"
                                + boardNode.TreeDataModelItem.InternalItemUID.ToString() + "|";
                }
            }

            if (types.ContainsKey(TreeViewPanelItem.Type.Stepfile))
            {
                foreach (var boardNode in types[TreeViewPanelItem.Type.Stepfile])
                {
                    selection += "Board,"
                                + boardNode.TreeDataModelItem.InternalItemUID.ToString() + "|";
                }
            }

            if (types.ContainsKey(TreeViewPanelItem.Type.Component))
            {
                foreach (var componentNode in types[TreeViewPanelItem.Type.Component])
                {
                    var board = componentNode.FindParentByType(TreeViewPanelItem.Type.PCBBoard);
                    int boardUID = board.TreeDataModelItem.InternalItemUID;
                    string partToSelectOrHighlight = $"Component,{boardUID},{componentNode.TreeDataModelItem.InternalItemUID}|";
                    // While another part is being edited, components of other parts are only
                    // highlighted; with no part in editing (-1) or the same part they are
                    // selected.
                    if (EditingPartUID != -1 && EditingPartUID != boardUID)
                    {
                        highlighting += partToSelectOrHighlight;
                    }
                    else
                    {
                        selection += partToSelectOrHighlight;
                    }
                }
            }

            // Each selected mate highlights both of its glyphs, ending with 1 for item A and 2 for
            // item B.
            if (types.ContainsKey(TreeViewPanelItem.Type.MatingPair))
            {
                foreach (var glyphABase in types[TreeViewPanelItem.Type.MatingPair])
                {
                    int uid = glyphABase.TreeDataModelItem.InternalItemUID;
                    var mate = (Document.GetState_DataModel() as MBA2DocumentDataModel).GetMates().GetMate(uid);
                    highlighting += "Glyph,"
                                + mate.ItemA.SuperassemblyUID.ToString() + ","
                                + mate.ItemA.ComponentUID.ToString() + ","
                                + mate.ItemA.FaceNum.ToString() + ","
                                + mate.ItemA.FaceGlyphIndex.ToString() + ","
                                + "1"
                                + "|";

                    highlighting += "Glyph,"
                                + mate.ItemB.SuperassemblyUID.ToString() + ","
                                + mate.ItemB.ComponentUID.ToString() + ","
                                + mate.ItemB.FaceNum.ToString() + ","
                                + mate.ItemB.FaceGlyphIndex.ToString() + ","
                                + "2"
                                + "|";
                }
            }

            if (types.ContainsKey(TreeViewPanelItem.Type.MatedItemA))
            {
                foreach (var matedTreeViewModelItem in types[TreeViewPanelItem.Type.MatedItemA])
                {
                    string partToSelectOrHighlight = GetSelectionStringForMatedTreeItem(matedTreeViewModelItem, TreeViewPanelItem.Type.MatedItemA);
                    // Here the edited part is compared with the mated tree item's own internal id,
                    // not with the mate's superassembly id.
                    if (EditingPartUID != -1 && EditingPartUID != matedTreeViewModelItem.TreeDataModelItem.InternalItemUID)
                    {
                        highlighting += partToSelectOrHighlight;
                    }
                    else
                    {
                        selection += partToSelectOrHighlight;
                    }
                }
            }

            if (types.ContainsKey(TreeViewPanelItem.Type.MatedItemB))
            {
                foreach (var matedTreeViewModelItem in types[TreeViewPanelItem.Type.MatedItemB])
                {
                    string partToSelectOrHighlight = GetSelectionStringForMatedTreeItem(matedTreeViewModelItem, TreeViewPanelItem.Type.MatedItemB);
                    if (EditingPartUID != -1 && EditingPartUID != matedTreeViewModelItem.TreeDataModelItem.InternalItemUID)
                    {
                        highlighting += partToSelectOrHighlight;
                    }
                    else
                    {
                        selection += partToSelectOrHighlight;
                    }
                }
            }

            // Highlighting is always sent, even as the bare "|", which clears it.
            ProcessCommand(new Command(Command.CommandType.Update_Highlighting, 0, 0, highlighting));

            // With highlightOnly the viewer keeps its current selection.
            if (!highlightOnly)
            {
                ProcessCommand(new Command(Command.CommandType.Update_Selection, 0, 0, selection));
            }
            Document.NotifyViews(new UpdateIPPMessage());
        }

        /// <summary>
        /// Builds the selection entry for one side of a mate: an assembly mate selects the tree
        /// item's part, a component mate selects that side's component. Other environments give an
        /// empty string.
        /// </summary>
        public string GetSelectionStringForMatedTreeItem(DocumentTreeItemBase matedTreeItem,
            TreeViewPanelItem.Type matedTreeItemType)
        {
            var matedTreeItemSelection = string.Empty;
            var mateForSelection = matedTreeItem.FindParentByType(TreeViewPanelItem.Type.MatingPair);
            int matingPairUID = mateForSelection.TreeDataModelItem.InternalItemUID;
            var matingPair = (Document.GetState_DataModel() as MBA2DocumentDataModel).GetMates().GetMate(matingPairUID);
            if (matingPair.Environment == MatingPair.MateEnvironment.Assembly)
            {
                matedTreeItemSelection = $"Board,{matedTreeItem.TreeDataModelItem.InternalItemUID}|";
            }
            else if (matingPair.Environment == MatingPair.MateEnvironment.Components)
            {
                if (matedTreeItemType == TreeViewPanelItem.Type.MatedItemA)
                {
                    matedTreeItemSelection = $"Component,{matingPair.ItemA.SuperassemblyUID},{matingPair.ItemA.ComponentUID}|";
                }
                else if (matedTreeItemType == TreeViewPanelItem.Type.MatedItemB)
                {
                    matedTreeItemSelection = $"Component,{matingPair.ItemB.SuperassemblyUID},{matingPair.ItemB.ComponentUID}|";
                }
            }

            return matedTreeItemSelection;
        }

        /// <summary>
        /// Unselects the Mates list under the panel root and refreshes the selection; nothing
        /// happens if the root has no Mates list.
        /// </summary>
        public void OnMatingToolbarClosed()
        {
            var matesTreeView = TreeViewPanelDataContext.FindChild(TreeViewPanelItem.Type.MatesList);
            if (matesTreeView is null)
            {
                return;
            }
            matesTreeView.UnselectAll();
            UpdateSelectionFromTreeView();
        }

        /// <summary>
        /// Escape key behaviour: component mating or measuring goes back to moving components of
        /// the same part; moving components stays as it is; every other mode returns to moving
        /// assemblies.
        /// </summary>
        public void EscapeCurrentMode()
        {
            switch (OperationMode)
            {
                case OperationMode.MateComponents:
                case OperationMode.MeasureDistanceMoveComponents:
                    {
                        SwitchMode(OperationMode.MoveComponents, EditingPartUID);
                        break;
                    }
                case OperationMode.MoveComponents:
                    {
                        break;
                    }
                // External mode subscribers are told it is ending before the mode command is sent.
                case OperationMode.External:
                    {
                        ExitExternalMode?.Invoke(this, EventArgs.Empty);
                        SwitchMode(OperationMode.MoveAssemblies);
                        break;
                    }

                default:
                    {
                        SwitchMode(OperationMode.MoveAssemblies);
                        break;
                    }
            }
        }

        /// <summary>
        /// Changes interaction mode: sends the mode command, sets EditingPartUID, records entering
        /// component editing, clears temporary component mates when leaving component modes, stores
        /// the mode and clears distance info.
        /// </summary>
        public void SwitchMode(OperationMode mode, int paramIntA = 0, int paramIntB = 0, string paramStrA = null)
        {
            // Measuring inside component editing ignores a request for assembly measuring, so the
            // edited part is kept.
            if (OperationMode == OperationMode.MeasureDistanceMoveComponents && mode == OperationMode.MeasureDistance)
            {
                return;
            }

            // The previous part is kept for the redirects below, which re-enter SwitchMode with
            // it.
            var previousPartInEditing = EditingPartUID;
            EditingPartUID = -1;

            switch (mode)
            {
                case OperationMode.MoveAssemblies:
                    {
                        ProcessCommand(new Command(Command.CommandType.SwitchModeTo_MoveAssemblies, paramIntA, paramIntB, paramStrA));
                        break;
                    }
                case OperationMode.MateComponents:
                    {
                        EditingPartUID = paramIntA;
                        TreeViewPanelDataContext.FullResetSelect();
                        ProcessCommand(new Command(Command.CommandType.SwitchModeTo_MateComponents, paramIntA, paramIntB, paramStrA));
                        break;
                    }
                case OperationMode.MoveComponents:
                    {
                        EditingPartUID = paramIntA;
                        ProcessCommand(new Command(Command.CommandType.SwitchModeTo_MoveComponents, paramIntA, paramIntB, paramStrA));
                        // Only entering component editing from a non-component mode is recorded,
                        // and the operation is given the mode being left.
                        if (!IsAboutComponentsMode(OperationMode) && !OperationsStack.PushingSuppressed)
                        {
                            var operation = new OperationStartMoveComponents(OperationsStack,
                                CurrentCameraState, EditingPartUID, OperationMode);
                            OperationsStack.Push(operation);
                        }
                        break;
                    }
                case OperationMode.MateAssemblies:
                    {
                        // From a component mode, assembly mating becomes component mating on the
                        // same part; the inner call completes the switch, so this one returns
                        // early.
                        if (IsAboutComponentsMode(OperationMode))
                        {
                            SwitchMode(OperationMode.MateComponents, previousPartInEditing);
                            return;
                        }
                        TreeViewPanelDataContext.FullResetSelect();
                        ProcessCommand(new Command(Command.CommandType.SwitchModeTo_MateAssemblies, paramIntA, paramIntB, paramStrA));
                        break;
                    }
                case OperationMode.MeasureDistance:
                    {
                        // Likewise assembly measuring becomes component measuring, keeping the
                        // edited part.
                        if (IsAboutComponentsMode(OperationMode))
                        {
                            SwitchMode(OperationMode.MeasureDistanceMoveComponents, previousPartInEditing);
                            return;
                        }
                        ProcessCommand(new Command(Command.CommandType.SwitchModeTo_MeasureDistance, paramIntA, paramIntB, paramStrA));
                        break;
                    }
                case OperationMode.MeasureDistanceMoveComponents:
                    {
                        // Uses the same viewer command as assembly measuring, but with the edited
                        // part as parameter.
                        EditingPartUID = paramIntA;
                        ProcessCommand(new Command(Command.CommandType.SwitchModeTo_MeasureDistance, paramIntA, paramIntB, paramStrA));
                        break;
                    }
                case OperationMode.External:
                    {
                        EditingPartUID = paramIntA;
                        EnterExternalMode?.Invoke(this, EventArgs.Empty);
                        ProcessCommand(new Command(Command.CommandType.SwitchModeTo_Noop, paramIntA, paramIntB, paramStrA));
                        break;
                    }
            }

            // Reads the old mode, since OperationMode is only updated after this check.
            if (IsAboutComponentsMode(OperationMode) && !IsAboutComponentsMode(mode))
            {
                ClearTemporaryComponentMates();
            }

            OperationMode = mode;

            // Called for every switch that reaches the end, including a switch to the mode already
            // active.
            MessagesManager.ClearDistancesInfo(this);
        }

        /// <summary>
        /// MateComponents, MoveComponents and MeasureDistanceMoveComponents work inside one part;
        /// SwitchMode uses this to detect entering and leaving component editing.
        /// </summary>
        private bool IsAboutComponentsMode(OperationMode mode)
        {
            if (mode == OperationMode.MateComponents || mode == OperationMode.MoveComponents ||
            mode == OperationMode.MeasureDistanceMoveComponents)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True for the two mating modes only.
        /// </summary>
        public bool IsAboutMatesMode(OperationMode mode)
        {
            if (mode == OperationMode.MateAssemblies ||
                    mode == OperationMode.MateComponents)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes every component mate from the cache, the tree and the data model, refreshing
        /// selection after each tree removal; no viewer command or operation is sent here.
        /// </summary>
        private void ClearTemporaryComponentMates()
        {
            foreach (var mate in (Document.GetState_DataModel() as MBA2DocumentDataModel).GetMates().GetComponentMates())
            {
                cachedMates.Remove(mate);
                RemoveMatingPairFromTreeView(mate);
                UpdateSelectionFromTreeView();
                (Document.GetState_DataModel() as MBA2DocumentDataModel).GetMates().RemoveMate(mate);
            }
        }

        /// <summary>
        /// Both undo and redo first leave any mating mode, so the operations are applied outside
        /// it.
        /// </summary>
        public void BeforeUpdo()
        {
            QuitMating();
        }

        public void BeforeRedo()
        {
            QuitMating();
        }
        /// <summary>
        /// Component mating returns to moving that part's components and assembly mating to moving
        /// assemblies; other modes are unchanged.
        /// </summary>
        public void QuitMating()
        {
            if (OperationMode == OperationMode.MateComponents)
            {
                SwitchMode(OperationMode.MoveComponents, EditingPartUID);
            }
            else if (OperationMode == OperationMode.MateAssemblies)
            {
                SwitchMode(OperationMode.MoveAssemblies);
            }
        }

        /// <summary>
        /// Asks the viewer to reset its mating placement restorer.
        /// </summary>
        public void ResetViewersMatingPlaceRestorer()
        {
            ProcessCommand(Command.CommandType.Command_ResetMatingRestorer);
        }

        /// <summary>
        /// Switches between metric and imperial, tells the viewer, recomputes each mate's tree
        /// caption, refreshes the properties panel and marks the document modified.
        /// </summary>
        public void ToggleUnits()
        {
            var docState = Document.GetState_DataModel() as IMBA_DocumentDataModel;
            var newUnitsState = docState.GetMeasurementSystem() == TMBAMeasurementSystem.msMetric ? TMBAMeasurementSystem.msImperial : TMBAMeasurementSystem.msMetric;
            docState.SetMeasurementSystem(newUnitsState);

            ProcessCommand(new Command(Command.CommandType.Command_SetDisplayUnits, (int)newUnitsState));

            // Captions are rebuilt after the system changes so they are computed with the new
            // units; each mate's node is found anywhere in the tree by its MateID.
            foreach (var mate in (docState as MBA2DocumentDataModel).GetMates().MatingPairs)
            {
                TreeViewPanelDataContext.FindRecursiveChild(mate.MateID, TreeViewPanelItem.Type.MatingPair).Caption = mate.GetTreeViewCaption();
            }

            Document.NotifyViews(new UpdateIPPMessage());
            Document.SetModified(true);
        }

        /// <summary>
        /// Returns 0.1 in metric and 0.127 in imperial.
        /// </summary>
        public double GetMateOffsetStep()
        {
            if ((Document.GetState_DataModel() as MBA2DocumentDataModel).GetMeasurementSystem() == TMBAMeasurementSystem.msMetric)
            {
                return 0.2 / 2;
            }
            else
            {
                return 0.127;
            }
        }

        /// <summary>
        /// Asks the properties module to show and focus its panel for this document's view.
        /// </summary>
        public void DisplayPropertiesPanel()
        {
            DXP.Utils.MessageRouterSendCommandToModule("InteractiveProperties:DisplayInteractivePropertiesPanel", "Action=Show|SetFocus=True", DocumentView);
        }

        /// <summary>
        /// Changes the viewer projection, notifies subscribers so the configuration UI can update,
        /// and marks the document modified.
        /// </summary>
        public void SetProjectionType(TMBAProjectionType projectionType)
        {
            ProcessCommand(new Command(Command.CommandType.Command_CameraSetProjectionType, (int)projectionType));
            Broadcast(new UpdateViewConfigurationMessage());
            Document.SetModified(true);
        }

        /// <summary>
        /// Changes only the section view state in the view configuration and notifies subscribers;
        /// no viewer command is sent here.
        /// </summary>
        public void SetSectionViewState(TMBASectionViewState sectionViewState)
        {
            ((IMBA_SectionViewConfiguration)ViewConfig.SectionViewConfiguration).SetState_SectionViewState(sectionViewState);
            Broadcast(new UpdateSectionViewMessage());
        }

        /// <summary>
        /// Delivers the notification to each subscriber whose filter is empty or contains its kind.
        /// </summary>
        public void Broadcast(IMBA_Notification notification)
        {
            foreach (var kvp in subscribers)
            {
                var subscriber = kvp.Key;
                var kindSet = kvp.Value;

                if (kindSet.GetValues().Length == 0 || kindSet.ContainsValue(notification.GetKind()))
                {
                    subscriber.ReceiveNotification(notification);
                }
            }
        }

        /// <summary>
        /// Replaces the geometry of an existing STEP part with a newly loaded file. The file is
        /// loaded as a temporary part, the viewer swaps geometry and reports affected mates, the
        /// data is copied into the existing part and the temporary part is removed. Rendering is
        /// paused and pushing suppressed throughout, and each exit restores both.
        /// </summary>
        public void UpdateStepPartFromFile(PartDesignData destStepPart, string fileName)
        {
            if (TMBAPartType.ptSTEP != destStepPart.GetPartType())
            {
                return;
            }

            // The temporary part takes a regular id so it can live in the viewer next to the
            // target until the swap.
            int tmpUID = FindFreePartID();
            if (PardDesignLoader.LoadStep(fileName, tmpUID, out var part)
                != PardDesignLoader.PartLoadingResultType.Success)
            {
                return;
            }
            RenderingStateSetPause();
            OperationsStack.StartPushingSuppressing();

            DXP.Utils.PercentBeginUndeterminedOperation("Visualizing...");
            ViewerCallback.ResultCode result = AddDesignDataToViewer(part, false);
            DXP.Utils.PercentEndUndeterminedOperation();
            DXP.Utils.PercentBeginUndeterminedOperation("Cleaning up...");
            ExportTo3DViewer.PostProcessTemporaryFiles(part);
            ExportTo3DViewer.DeleteExportingTemporaryFiles(part);
            DXP.Utils.PercentEndUndeterminedOperation();

            if (result != ViewerCallback.ResultCode.SUCCESS)
            {
                MessageBoxUtils.ShowError("Unable to load " + part.DesignFileName + ": " + result.ToFriendlyString(), "Error");
                RenderingStateContinue();
                OperationsStack.StopPushingSuppressing();
                return;
            }

            // Asks the viewer to move the temporary part's geometry onto the existing part; a null
            // callback or a first result other than 1 is treated as failure.
            var importResult = ProcessCommand(new Command(Command.CommandType.Command_ReplaceSTEPPart, destStepPart.InternalUID, part.InternalUID));

            // On failure the temporary part is removed from the viewer again before rendering and
            // pushing resume.
            if (importResult == null)
            {
                RemoveDesignDataFromViewer(part);
                RenderingStateContinue();
                OperationsStack.StopPushingSuppressing();
                return;
            }
            if (importResult.CommonIntResultA != 1)
            {
                RemoveDesignDataFromViewer(part); ;
                MessageBoxUtils.ShowError("Unable to load " + part.DesignFileName + ": " + result.ToFriendlyString(), "Error");
                RenderingStateContinue();
                OperationsStack.StopPushingSuppressing();
                return;
            }

            var matesCollection = (Document.GetState_DataModel() as MBA2DocumentDataModel).GetMates();
            // Mates the viewer could not keep are removed from tree, cache and data model.
            if (importResult.DeletedMates != null)
            {
                foreach (var mateIndex in importResult.DeletedMates)
                {
                    var deletedMate = matesCollection.FindMate(mateIndex);
                    RemoveMatingPairFromTreeView(deletedMate);
                    cachedMates.Remove(deletedMate);
                    UpdateSelectionFromTreeView();
                    (Document.GetState_DataModel() as MBA2DocumentDataModel).GetMates().RemoveMate(deletedMate);
                }
            }

            if (importResult.CommonIntArraySize > 0)
            {
                // Each triple is mate id, side and new face number, where side 0 means item A. For
                // example 17,1,42 sets ItemB.FaceNum of mate 17 to 42 and renames that side's tree
                // caption to the new file name.
                foreach (var triple in importResult.GetCommonIntArrayFormatted(3))
                {
                    var mateUID = triple[0];
                    var isItemA = triple[1] == 0;
                    var newFaceNum = triple[2];

                    var mate = matesCollection.FindMate(mateUID);
                    if (isItemA)
                    {
                        mate.ItemA.FaceNum = newFaceNum;
                    }
                    else
                    {
                        mate.ItemB.FaceNum = newFaceNum;
                    }

                    TreeViewPanelDataContext.
                        FindRecursiveChild(mate.MateID, TreeViewPanelItem.Type.MatingPair).
                            FindChild(isItemA ? TreeViewPanelItem.Type.MatedItemA :
                                                TreeViewPanelItem.Type.MatedItemB).Caption = part.DesignFileName;
                }
            }

            // The new geometry is copied into the existing part before the temporary part is
            // removed from the viewer.
            destStepPart.ImportGeometryFromStepPart(part);

            var destStepPartModel = TreeViewPanelDataContext.FindRecursiveChild(destStepPart.InternalUID, TreeViewPanelItem.Type.Stepfile);
            destStepPartModel.TreeDataModelItem.Name = destStepPart.DesignFileName;
            destStepPartModel.Caption = destStepPartModel.TreeDataModelItem.Name;

            RemoveDesignDataFromViewer(part);

            Document.SetModified(true);
            DocumentViewForm.Invalidate();

            RenderingStateContinue();

            // On success the stack is reset as well as unsuppressed, unlike the failure paths,
            // which only stop suppression.
            OperationsStack.StopSuppressingAndReset();
        }

        /// <summary>
        /// Preview version of the STEP swap: both parts must already be loaded STEP parts, the
        /// source part is left in the viewer, the document is not marked modified, and the target
        /// is recoloured as a preview.
        /// </summary>
        public void UpdateStepPartByStepPart_ForPreview(PartDesignData destStepPart, PartDesignData sourceStepPart)
        {
            if (TMBAPartType.ptSTEP != destStepPart.GetPartType()
                || TMBAPartType.ptSTEP != sourceStepPart.GetPartType())
            {
                return;
            }

            RenderingStateSetPause();
            OperationsStack.StartPushingSuppressing();


            // A null callback or a first result other than 1 restores rendering and pushing and
            // returns without changes.
            var importResult = ProcessCommand(new Command(Command.CommandType.Command_ReplaceSTEPPart, destStepPart.InternalUID, sourceStepPart.InternalUID));
            if (importResult == null)
            {
                RenderingStateContinue();
                OperationsStack.StopPushingSuppressing();
                return;
            }
            if (importResult.CommonIntResultA != 1)
            {
                RenderingStateContinue();
                OperationsStack.StopPushingSuppressing();
                return;
            }

            var matesCollection = (Document.GetState_DataModel() as MBA2DocumentDataModel).GetMates();
            if (importResult.DeletedMates != null)
            {
                foreach (var mateIndex in importResult.DeletedMates)
                {
                    var deletedMate = matesCollection.FindMate(mateIndex);
                    cachedMates.Remove(deletedMate);
                    RemoveMatingPairFromTreeView(deletedMate);
                    UpdateSelectionFromTreeView();
                    (Document.GetState_DataModel() as MBA2DocumentDataModel).GetMates().RemoveMate(deletedMate);
                }
            }

            if (importResult.CommonIntArraySize > 0)
            {
                foreach (var triple in importResult.GetCommonIntArrayFormatted(3))
                {
                    var mateUID = triple[0];
                    var isItemA = triple[1] == 0;
                    var newFaceNum = triple[2];

                    var mate = matesCollection.FindMate(mateUID);
                    if (isItemA)
                    {
                        mate.ItemA.FaceNum = newFaceNum;
                    }
                    else
                    {
                        mate.ItemB.FaceNum = newFaceNum;
                    }

                    TreeViewPanelDataContext.
                        FindRecursiveChild(mate.MateID, TreeViewPanelItem.Type.MatingPair).
                            FindChild(isItemA ? TreeViewPanelItem.Type.MatedItemA :
                                                TreeViewPanelItem.Type.MatedItemB).Caption = sourceStepPart.DesignFileName;
                }
            }

            destStepPart.ImportGeometryFromStepPart(sourceStepPart);

            var destStepPartModel = TreeViewPanelDataContext.FindRecursiveChild(destStepPart.InternalUID, TreeViewPanelItem.Type.Stepfile);
            // The target may have no STEP file node in the tree, as with preview parts, so the
            // rename is skipped then.
            if (destStepPartModel != null)
            {
                destStepPartModel.TreeDataModelItem.Name = destStepPart.DesignFileName;
                destStepPartModel.Caption = destStepPartModel.TreeDataModelItem.Name;
            }

            DocumentViewForm.Invalidate();

            // Recolours after the geometry swap so the new components also get the preview colour.
            SetPartComponentsCustomColor_ForPreview(destStepPart.InternalUID);

            RenderingStateContinue();

            OperationsStack.StopSuppressingAndReset();
        }

        /// <summary>
        /// A plain subscription uses an empty kind set, which Broadcast treats as every kind.
        /// </summary>
        void IMBA_NotificationPublisher.Subscribe(IMBA_NotificationSubscriber argNotificationSubscriber)
        {
            subscribers.Add(argNotificationSubscriber, new TMBA_NotificationKindSet());
        }

        /// <summary>
        /// The given set limits which notification kinds this subscriber receives.
        /// </summary>
        void IMBA_NotificationPublisher.SubscribeFiltered(TMBA_NotificationKindSet argKindSet, IMBA_NotificationSubscriber argNotificationSubscriber)
        {
            subscribers.Add(argNotificationSubscriber, argKindSet);
        }

        /// <summary>
        /// Removing an unknown subscriber has no effect.
        /// </summary>
        void IMBA_NotificationPublisher.Unsubscribe(IMBA_NotificationSubscriber argNotificationSubscriber)
        {
            subscribers.Remove(argNotificationSubscriber);
        }

        /// <summary>
        /// Casts a ray against one face of one component and returns the face id from
        /// CommonIntResultA. Parameters go as "part;component;ox;oy;oz;dx;dy;dz;radius".
        /// </summary>
        public int SDKFindFaceByRaycasting(int partID, int componentID,
            double rayOriginX, double rayOriginY, double rayOriginZ,
            double rayDirectionX, double rayDirectionY, double rayDirectionZ,
            double rayRadius)
        {
            // Doubles use the invariant culture so the decimal point is always '.', whatever the
            // user's locale: part 3, component 5, origin (0,0,1.5), direction (0,0,-1), radius 0.5
            // give "3;5;0;0;1.5;0;0;-1;0.5".
            string data = partID.ToString() + ";" +
                componentID.ToString() + ";" +
                rayOriginX.ToString(CultureInfo.InvariantCulture) + ";" +
                rayOriginY.ToString(CultureInfo.InvariantCulture) + ";" +
                rayOriginZ.ToString(CultureInfo.InvariantCulture) + ";" +
                rayDirectionX.ToString(CultureInfo.InvariantCulture) + ";" +
                rayDirectionY.ToString(CultureInfo.InvariantCulture) + ";" +
                rayDirectionZ.ToString(CultureInfo.InvariantCulture) + ";" +
                rayRadius.ToString(CultureInfo.InvariantCulture);

            return ProcessCommand(new Command(Command.CommandType.SDKCommand_FindFaceByRaycast, 0, 0, data)).CommonIntResultA;
        }

        /// <summary>
        /// Searches all components of one part by sending -1 as the component; the hit component
        /// comes back in CommonIntResultB.
        /// </summary>
        public int SDKFindFaceByRaycasting(int partID,
            double rayOriginX, double rayOriginY, double rayOriginZ,
            double rayDirectionX, double rayDirectionY, double rayDirectionZ,
            double rayRadius, out int componentID)
        {
            string data = partID.ToString() + ";" +
                "-1;" +
                rayOriginX.ToString(CultureInfo.InvariantCulture) + ";" +
                rayOriginY.ToString(CultureInfo.InvariantCulture) + ";" +
                rayOriginZ.ToString(CultureInfo.InvariantCulture) + ";" +
                rayDirectionX.ToString(CultureInfo.InvariantCulture) + ";" +
                rayDirectionY.ToString(CultureInfo.InvariantCulture) + ";" +
                rayDirectionZ.ToString(CultureInfo.InvariantCulture) + ";" +
                rayRadius.ToString(CultureInfo.InvariantCulture);

            var result = ProcessCommand(new Command(Command.CommandType.SDKCommand_FindFaceByRaycast, 0, 0, data));
            componentID = result.CommonIntResultB;

            return result.CommonIntResultA;
        }

        /// <summary>
        /// Searches the whole scene by sending -1 for part and component; the hit part comes back
        /// in CommonIntResultC and the component in CommonIntResultB.
        /// </summary>
        public int SDKFindFaceByRaycasting(double rayOriginX, double rayOriginY, double rayOriginZ,
            double rayDirectionX, double rayDirectionY, double rayDirectionZ,
            double rayRadius, out int partID, out int componentID)
        {
            string data = "-1;-1;" +
                rayOriginX.ToString(CultureInfo.InvariantCulture) + ";" +
                rayOriginY.ToString(CultureInfo.InvariantCulture) + ";" +
                rayOriginZ.ToString(CultureInfo.InvariantCulture) + ";" +
                rayDirectionX.ToString(CultureInfo.InvariantCulture) + ";" +
                rayDirectionY.ToString(CultureInfo.InvariantCulture) + ";" +
                rayDirectionZ.ToString(CultureInfo.InvariantCulture) + ";" +
                rayRadius.ToString(CultureInfo.InvariantCulture);

            var result = ProcessCommand(new Command(Command.CommandType.SDKCommand_FindFaceByRaycast, 0, 0, data));
            partID = result.CommonIntResultC;
            componentID = result.CommonIntResultB;

            return result.CommonIntResultA;
        }

        /// <summary>
        /// Asks the viewer for the glyph on a given face nearest to the ray and returns its index
        /// from CommonIntResultA.
        /// </summary>
        public int SDKFindNearestGlyph(int partID, int componentID, int faceID,
            double rayOriginX, double rayOriginY, double rayOriginZ,
            double rayDirectionX, double rayDirectionY, double rayDirectionZ)
        {
            string data = partID.ToString() + ";" +
                componentID.ToString() + ";" +
                faceID.ToString() + ";" +
                rayOriginX.ToString(CultureInfo.InvariantCulture) + ";" +
                rayOriginY.ToString(CultureInfo.InvariantCulture) + ";" +
                rayOriginZ.ToString(CultureInfo.InvariantCulture) + ";" +
                rayDirectionX.ToString(CultureInfo.InvariantCulture) + ";" +
                rayDirectionY.ToString(CultureInfo.InvariantCulture) + ";" +
                rayDirectionZ.ToString(CultureInfo.InvariantCulture);

            return ProcessCommand(new Command(Command.CommandType.SDKCommand_FindNearestGlyph, 0, 0, data)).CommonIntResultA;
        }

        /// <summary>
        /// Converts a point from a part's local coordinates to world coordinates; X, Y and Z come
        /// back in CommonDoubleResultA, B and C.
        /// </summary>
        public void SDKConvertLocalToWorldPosition(int partID, double localPosX, double localPosY, double localPosZ,
            out double outWorldPosX, out double outWorldPosY, out double outWorldPosZ)
        {

            string data = partID.ToString() + ";" +
                localPosX.ToString(CultureInfo.InvariantCulture) + ";" +
                localPosY.ToString(CultureInfo.InvariantCulture) + ";" +
                localPosZ.ToString(CultureInfo.InvariantCulture);

            var result = ProcessCommand(new Command(Command.CommandType.SDKCommand_ConvertLocalToWorldPosition, 0, 0, data));
            outWorldPosX = result.CommonDoubleResultA;
            outWorldPosY = result.CommonDoubleResultB;
            outWorldPosZ = result.CommonDoubleResultC;
        }

        /// <summary>
        /// Direction version of the local-to-world conversion, with the same result fields.
        /// </summary>
        public void SDKConvertLocalToWorldDirection(int partID, double localDirX, double localDirY, double localDirZ,
            out double outWorldDirX, out double outWorldDirY, out double outWorldDirZ)
        {

            string data = partID.ToString() + ";" +
                localDirX.ToString(CultureInfo.InvariantCulture) + ";" +
                localDirY.ToString(CultureInfo.InvariantCulture) + ";" +
                localDirZ.ToString(CultureInfo.InvariantCulture);

            var result = ProcessCommand(new Command(Command.CommandType.SDKCommand_ConvertLocalToWorldDirection, 0, 0, data));
            outWorldDirX = result.CommonDoubleResultA;
            outWorldDirY = result.CommonDoubleResultB;
            outWorldDirZ = result.CommonDoubleResultC;
        }

        /// <summary>
        /// World-to-local conversion of a point, the reverse of SDKConvertLocalToWorldPosition.
        /// </summary>
        public void SDKConvertWorldToLocalPosition(int partID, double worldPosX, double worldPosY, double worldPosZ,
            out double outLocalPosX, out double outLocalPosY, out double outLocalPosZ)
        {

            string data = partID.ToString() + ";" +
                worldPosX.ToString(CultureInfo.InvariantCulture) + ";" +
                worldPosY.ToString(CultureInfo.InvariantCulture) + ";" +
                worldPosZ.ToString(CultureInfo.InvariantCulture);

            var result = ProcessCommand(new Command(Command.CommandType.SDKCommand_ConvertWorldToLocalPosition, 0, 0, data));
            outLocalPosX = result.CommonDoubleResultA;
            outLocalPosY = result.CommonDoubleResultB;
            outLocalPosZ = result.CommonDoubleResultC;
        }

        /// <summary>
        /// World-to-local conversion of a direction.
        /// </summary>
        public void SDKConvertWorldToLocalDirection(int partID, double worldDirX, double worldDirY, double worldDirZ,
            out double outLocalDirX, out double outLocalDirY, out double outLocalDirZ)
        {

            string data = partID.ToString() + ";" +
                worldDirX.ToString(CultureInfo.InvariantCulture) + ";" +
                worldDirY.ToString(CultureInfo.InvariantCulture) + ";" +
                worldDirZ.ToString(CultureInfo.InvariantCulture);

            var result = ProcessCommand(new Command(Command.CommandType.SDKCommand_ConvertWorldToLocalDirection, 0, 0, data));
            outLocalDirX = result.CommonDoubleResultA;
            outLocalDirY = result.CommonDoubleResultB;
            outLocalDirZ = result.CommonDoubleResultC;
        }

        /// <summary>
        /// Sends both mating items as comma-joined strings and returns the settings the viewer
        /// calculated for them.
        /// </summary>
        public void SDKCalculateMatingSettings(MatingItem itemA, MatingItem itemB, out MatingSettings matingSettings, out MatingPair.MateOrientation mateOrientation)
        {
            string data = itemA.ToStr() + "," + itemB.ToStr();

            var result = ProcessCommand(new Command(Command.CommandType.SDKCommand_CalculateMatingSettings, 0, 0, data));
            
            matingSettings = result.MatingSettings;
            // A first result of 1 means Oriented; any other value gives Opposited.
            mateOrientation = result.CommonIntResultA == 1 ? MatingPair.MateOrientation.Oriented : MatingPair.MateOrientation.Opposited;
        }

        /// <summary>
        /// Creates an assembly-environment mate with explicit settings and returns the pair the
        /// viewer built, which may differ from the one sent.
        /// </summary>
        public MatingPair SDKAddMate(MatingItem itemA, MatingItem itemB, MatingPair.MateType type, MatingPair.MateOrientation orientation, MatingSettings settings)
        {
            MatingPair pair = new MatingPair()
            {
                ItemA = itemA,
                ItemB = itemB,
                Type = type,
                Orientation = orientation,
                Environment = MatingPair.MateEnvironment.Assembly,
                Settings = settings
            };

            string data = pair.ToStr();
            var result = ProcessCommand(new Command(Command.CommandType.SDKCommand_CreateMateWithSettings, 0, 0, data));
            return result.NewMatingResultPair;
        }

        /// <summary>
        /// Creates an assembly mate with default type Full, orientation Opposited and default
        /// settings, then applies the requested type and orientation only if given and different
        /// from what the viewer created.
        /// </summary>
        public MatingPair SDKAddMate(MatingItem itemA, MatingItem itemB, MatingPair.MateType? type, MatingPair.MateOrientation? orientation)
        {
            MatingPair matingPair = new MatingPair()
            {
                ItemA = itemA,
                ItemB = itemB,
                Type = MatingPair.MateType.Full,
                Orientation = MatingPair.MateOrientation.Opposited,
                Environment = MatingPair.MateEnvironment.Assembly,
                Settings = new MatingSettings()
            };

            string data = matingPair.ToStr();

            var resultPair = ProcessCommand(new Command(Command.CommandType.SDKCommand_CreateMate, 0, 0, data)).NewMatingResultPair;

            // With no pair returned, no follow-up commands are sent and null is returned.
            if (resultPair != null)
            {
                if (type.HasValue && type.Value != resultPair.Type)
                {
                    ProcessCommand(new Command(Command.CommandType.Command_Mating_ApplyConstraintType, resultPair.MateID, (int)type.Value));
                }
                if (orientation.HasValue && orientation.Value != resultPair.Orientation)
                {
                    ProcessCommand(new Command(Command.CommandType.Command_Mating_ApplyConstraintDirection, resultPair.MateID, (int)orientation.Value));
                }
            }

            return resultPair;
        }

        /// <summary>
        /// Measures between two faces and returns the distance, with the closest point on A in P0
        /// and on B in P1.
        /// </summary>
        public double SDKMeasureDistanceFaceToFace(
            int partA_ID, int componentA_ID, int faceA_ID,
            int partB_ID, int componentB_ID, int faceB_ID,
            out double partA_PointX, out double partA_PointY, out double partA_PointZ,
            out double partB_PointX, out double partB_PointY, out double partB_PointZ)
        {
            string data = "";
            // Each side is "2,part,component,face" and the sides are joined by '|': faces 7 and 4
            // of components 5 and 3 on parts 1 and 2 give "2,1,5,7|2,2,3,4".
            data += "2" + "," + partA_ID.ToString() + "," + componentA_ID.ToString() + "," + faceA_ID.ToString();
            data += "|";
            data += "2" + "," + partB_ID.ToString() + "," + componentB_ID.ToString() + "," + faceB_ID.ToString();

            var callback = ProcessCommand(new Command(Command.CommandType.Command_MeasureDistance, 0, 0, data));

            partA_PointX = callback.MeasureDistanceResult.P0.X;
            partA_PointY = callback.MeasureDistanceResult.P0.Y;
            partA_PointZ = callback.MeasureDistanceResult.P0.Z;
            partB_PointX = callback.MeasureDistanceResult.P1.X;
            partB_PointY = callback.MeasureDistanceResult.P1.Y;
            partB_PointZ = callback.MeasureDistanceResult.P1.Z;

            return callback.MeasureDistanceResult.Distance;
        }

        /// <summary>
        /// Side A names a whole component as "1,part,component,-1" while side B names a face as in
        /// the face-to-face measure.
        /// </summary>
        public double SDKMeasureDistanceComponentToFace(
            int partA_ID, int componentA_ID,
            int partB_ID, int componentB_ID, int faceB_ID,
            out double partA_PointX, out double partA_PointY, out double partA_PointZ,
            out double partB_PointX, out double partB_PointY, out double partB_PointZ)
        {
            string data = "";
            data += "1" + "," + partA_ID.ToString() + "," + componentA_ID.ToString() + "," + "-1";
            data += "|";
            data += "2" + "," + partB_ID.ToString() + "," + componentB_ID.ToString() + "," + faceB_ID.ToString();

            var callback = ProcessCommand(new Command(Command.CommandType.Command_MeasureDistance, 0, 0, data));

            partA_PointX = callback.MeasureDistanceResult.P0.X;
            partA_PointY = callback.MeasureDistanceResult.P0.Y;
            partA_PointZ = callback.MeasureDistanceResult.P0.Z;
            partB_PointX = callback.MeasureDistanceResult.P1.X;
            partB_PointY = callback.MeasureDistanceResult.P1.Y;
            partB_PointZ = callback.MeasureDistanceResult.P1.Z;

            return callback.MeasureDistanceResult.Distance;
        }

        /// <summary>
        /// Both sides name whole components with "1" and face -1; the result fields are read the
        /// same way as in the other measures.
        /// </summary>
        public double SDKMeasureDistanceComponentToComponent(
            int partA_ID, int componentA_ID,
            int partB_ID, int componentB_ID,
            out double partA_PointX, out double partA_PointY, out double partA_PointZ,
            out double partB_PointX, out double partB_PointY, out double partB_PointZ)
        {
            string data = "";
            data += "1" + "," + partA_ID.ToString() + "," + componentA_ID.ToString() + "," + "-1";
            data += "|";
            data += "1" + "," + partB_ID.ToString() + "," + componentB_ID.ToString() + "," + "-1";

            var callback = ProcessCommand(new Command(Command.CommandType.Command_MeasureDistance, 0, 0, data));

            partA_PointX = callback.MeasureDistanceResult.P0.X;
            partA_PointY = callback.MeasureDistanceResult.P0.Y;
            partA_PointZ = callback.MeasureDistanceResult.P0.Z;
            partB_PointX = callback.MeasureDistanceResult.P1.X;
            partB_PointY = callback.MeasureDistanceResult.P1.Y;
            partB_PointZ = callback.MeasureDistanceResult.P1.Z;

            return callback.MeasureDistanceResult.Distance;
        }
    }
}
