/*
 * Wraps a power-network analysis document as a DXP server document linked to a PCB board. The
 * constructor records the source path and, for a board file, looks up the board. InitContainer
 * must then supply the Autofac container before Initialize runs. Initialize loads a saved analysis
 * file or creates one from the board, wires the repository, adds the editor view and subscribes to
 * messenger messages. Later messages open a violation panel on the board document, track board
 * changes since the last synchronization and mark the document modified. Closing clears board
 * meshes once, and Dispose unsubscribes and releases the container.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Autofac;
using DXP;
using EDP;
using PCB;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.Contracts.Repositories;
using PDNAnalyzer.Contracts.Serialization;
using PDNAnalyzer.Contracts.Services;
using PDNAnalyzer.DataModel;
using PDNAnalyzer.PcbIntegration;
using PDNAnalyzer.Repositories;
using PDNAnalyzer.Services;
using PDNAnalyzer.UI.Messages;
using PDNAnalyzer.UI.View;
using PDNAnalyzer.UI.ViewModels;

namespace PDNAnalyzer.DxpIntegration
{
    public class PDNAServerDocument : ServerDocument, IDisposable, IUndoRedoSupport
    {
        /// <summary>
        /// Notification codes broadcast to the client. Initialize sends the first and
        /// AddViewToDocumentIfRequired sends the second.
        /// </summary>
        private const int DocumentActivatedNotification = 36;
        private const int AddingViewNotification = 15;

        readonly string sourceFileName;
        private bool isMeshesCleared;
        /// <summary>
        /// State ids of the board and its layer stack as of the last synchronization. Both start at
        /// 0 and are compared in IsPcbStateModified.
        /// </summary>
        private uint lastPcbStateId;
        private int lastPcbLayerStackStateId;
        private PdnInspectorViewModel pdnInspectorViewModel;
        private PdnInspector pdnInspector;
        private IPDNARepository pdnaRepository;
        private IDispatcherService dispatcherService;
        /// <summary>
        /// Token of the most recently queued heatmap refresh, cancelled when a newer configuration
        /// change arrives.
        /// </summary>
        private CancellationTokenSource updateHeatmapCancellationTokenSource;

        internal IContainer Container { get; private set; }

        internal Infrastructure.Messaging.Interfaces.IMessenger Messenger { get; private set; }

        /// <summary>
        /// The base receives only the file's bare name with a .pdnaK extension, whatever the source
        /// extension was.
        /// </summary>
        public PDNAServerDocument(IServerModule argServerModule, string argKind, string argFileName)
            : base(argServerModule, argKind, Path.GetFileNameWithoutExtension(argFileName) + ".pdnaK")
        {
            sourceFileName = argFileName;
            var ext = Path.GetExtension(Path.GetFileName(argFileName));
            // ToLower makes the check case-insensitive, so .PcbDoc also resolves a board.
            if (ext.ToLower() == ".pcbdoc")
                PcbBoard = IPCB_ServerInterfaceHelper.GetPCBBoardByPath(PCB.GlobalVars.PCBServer, argFileName);
        }

        internal IPDNADocument PDNADocument { get; private set; }

        public IPCB_Board PcbBoard { get; private set; }

        public string PcbFileName => PcbBoard?.GetState_FileName();

        protected PDNADocumentEditorView DocumentEditorView { get; private set; }

        public bool ActivatedAtLeastOnce { get; set; }

        protected override bool DoFileSaveImpl(string argKind)
        {
            // Saving needs a repository from the container; with no container or no registration
            // the save reports failure.
            if (Container != null && Container.TryResolve(out IPDNARepository repository))
            {
                repository.SaveDocumentTemplate(PDNADocument, GetFileName(), false);
                return true;
            }

            return false;
        }

        public string GetCommandName_Undo()
        {
            return "PDNAnalyzerKeysight:Undo";
        }

        public string GetCommandName_Redo()
        {
            return "PDNAnalyzerKeysight:Redo";
        }

        /// <summary>
        /// Each call returns a new array holding one new provider.
        /// </summary>
        public IContainerServiceProvider[] GetServices()
        {
            return new IContainerServiceProvider[] { new ContainerServiceProvider() };
        }

        public void InitContainer(IContainer container)
        {
            Container = container;
        }

        public void Initialize()
        {
            // InitContainer has to run first, because every step below resolves services from the
            // container.
            if (Container == null)
                throw new Exception("Container is null");

            pdnaRepository = Container.Resolve<IPDNARepository>();
            dispatcherService = Container.Resolve<IDispatcherService>();
            dispatcherService.Initialize();

            var ext = Path.GetExtension(Path.GetFileName(sourceFileName));
            // A .pdnaK source is read from disk. Any other extension is treated as a board path,
            // and a new analysis document is created for that board.
            if (string.Equals(ext, ".pdnaK", StringComparison.InvariantCultureIgnoreCase))
                PDNADocument = LoadPDNADocument();
            else
            {
                PcbBoard = IPCB_ServerInterfaceHelper.GetPCBBoardByPath(PCB.GlobalVars.PCBServer, sourceFileName);
                PDNADocument = CreatePDNADocument();
            }

            // Runs after the document exists, because it reads simulation settings from the
            // document resolved from the container.
            LoadParametersFromLSM();
            Messenger = Container.Resolve<Infrastructure.Messaging.Interfaces.IMessenger>();
            // Only the concrete repository takes the document, container and board. For a loaded
            // file this repeats the initialization done in LoadPDNADocument, now with the final
            // PcbBoard.
            if (pdnaRepository is PDNARepository repo)
                repo.Initialize(PDNADocument as PDNADocument, Container, PcbBoard);

            // File and display names are taken from the document rather than from the path given
            // to the constructor.
            SetFileName(PDNADocument.DocumentFileName);
            SetDisplayName(PDNADocument.DocumentName);

            var editorForm = new PDNADocumentEditorForm();
            DocumentEditorView = new PDNADocumentEditorView(editorForm, GetKind() + "View", this);
            AddView(DocumentEditorView);

            DXP.GlobalVars.Client.BroadcastNotification(new DocumentNotification(DocumentActivatedNotification, this));

            // Subscriptions come last, after the view exists. A synchronized-geometry message
            // records the current board and layer-stack ids, so IsPcbStateModified becomes false.
            Messenger?.Register<OutdatedGeometrySynchronizedMessage>(this, _ => UpdateBoardStateId());
            Messenger?.Register<DocumentModifiedMessage>(this, OnDocumentModified);
            Messenger?.Register<RestoreFocusMessage>(this, OnRestoreFocusMessage);
            Messenger?.Register<OpenPdnaPanelMessage>(this, OpenPdnaPanelHandler);
        }

        private void OpenPdnaPanelHandler(OpenPdnaPanelMessage obj)
        {
            // Only messages sent by a network data model open the panel. The panel lives on the
            // board document, so nothing happens when no document is found for the board path.
            if (obj.Sender is not INetworkDataModel net)
                return;

            var doc = DxpHelper.GetDocumentByPath(PcbBoard?.GetState_FileName());
            if(doc is null) return;

            // The inspector view model and inspector are built on first use and then reused for
            // every later request.
            if (pdnInspectorViewModel == null)
            {
                var commandProxyManager = Container.Resolve<ICommandProxyManager>();
                pdnInspectorViewModel = new PdnInspectorViewModel(PDNADocument, pdnaRepository, commandProxyManager, dispatcherService, Messenger);
            }

            if (pdnInspector == null)
                pdnInspector = new PdnInspector(pdnInspectorViewModel);

            var view = doc.GetViewByName("PDNAKeysightViolationPanelView") as PdnaServerDocumentPanelView;
            // The panel view is looked up by name on the board document, so one panel is shared. A
            // new one is created and hooked up only when none exists.
            if (view is null)
            {
                view = new PdnaServerDocumentPanelView(new PdnaViolationPanelForm(pdnInspector),
                    "PDNAKeysightViolationPanelView", doc);
                view.ViewConfigurationChanged += OnViewConfigurationChanged;
                view.ViewConfigurationDisplayUnitsChanged += OnViewConfigurationDisplayUnitsChanged;
                doc.AddView(view);
                AddViewToDocumentIfRequired(view, doc);
            }
            else
                try
                {
                    // Handlers are removed before being added, so an existing view never ends up
                    // with them twice. SuspendChangeParent is reset in finally even if
                    // re-initialization throws.
                    view.SuspendChangeParent = true;
                    view.ViewConfigurationChanged -= OnViewConfigurationChanged;
                    view.ViewConfigurationDisplayUnitsChanged -= OnViewConfigurationDisplayUnitsChanged;
                    view.ViewConfigurationChanged += OnViewConfigurationChanged;
                    view.ViewConfigurationDisplayUnitsChanged += OnViewConfigurationDisplayUnitsChanged;
                    view.ReInitViewSource(pdnInspector);
                    AddViewToDocumentIfRequired(view, doc);
                }
                finally
                {
                    view.SuspendChangeParent = false;
                }

            // The net's data is loaded and the heatmap shown whether or not the board document is
            // visible. The panel itself is shown and activated only for a shown document.
            pdnInspectorViewModel.SetDataAndShowHeatmap(net);

            if (doc.GetIsShown())
            {
                DXP.GlobalVars.Client.GetGUIManager().SetPanelVisibleInCurrentForm("PDNAKeysightViolationPanelView", true);
                DXP.GlobalVars.Client.GetGUIManager().SetPanelActiveInCurrentForm("PDNAKeysightViolationPanelView");
            }
        }

        private void AddViewToDocumentIfRequired(IServerDocumentView view, IServerDocument pcbDocument)
        {
            // The broadcast goes out on every call. The panel-creation command is sent through the
            // document's first view only when the document is shown.
            DXP.GlobalVars.Client.BroadcastNotification(new DocumentNotification(AddingViewNotification, pcbDocument));

            if (!pcbDocument.GetIsShown())
                return;

            var cmdData = "Action=New|SetFocus=True|ObjectKind=Panel|ID=PDNAKeysightViolationPanelView";
            DxpHelper.SendCommandToModule("Client", "CustomizeResources", cmdData, pcbDocument.GetView(0));
        }

        private void OnViewConfigurationDisplayUnitsChanged(object sender, EventArgs args)
        {
            ChangeUnitSystem();
        }

        private void OnViewConfigurationChanged(object sender, EventArgs args)
        {
            // Refreshes only while a heatmap is displayed. Cancelling the previous token drops an
            // earlier refresh that has not started yet, so rapid configuration changes do not each
            // run a full update at Input priority.
            if (!pdnaRepository.IsShownHeatMap)
                return;

            updateHeatmapCancellationTokenSource?.Cancel();
            updateHeatmapCancellationTokenSource = new CancellationTokenSource();

            Application.Current.Dispatcher.InvokeAsync(
                () => { pdnaRepository?.UpdateVisualDisplayMode(PDNADocument); }, DispatcherPriority.Input,
                updateHeatmapCancellationTokenSource.Token);
        }

        private void OnRestoreFocusMessage(RestoreFocusMessage message)
        {
            DxpHelper.Client.ShowDocument(this);
        }

        private void OnDocumentModified(DocumentModifiedMessage message)
        {
            SetModified(message.Modified);
        }

        private void OnFileNameChanged(FileNameChangedMessage message)
        {
            SetFileNameImpl(message.FileName);
            UpdateModifiedDate();
        }

        private void LoadParametersFromLSM()
        {
            // Each missing link ends the method without changing anything: document, settings,
            // project, PCB document, board and stackup.
            if (Container.Resolve<IPDNADocument>() is not PDNADocument document)
                return;

            if (document.SimulationSettings is not SimulationSettings settings)
                return;

            var project = DxpHelper.GetProjectByFilePath(sourceFileName);
            if (project is null)
                return;

            var pcbDocument = DxpHelper.GetPcbDocumentFromProject(project);
            if (pcbDocument is null)
                return;

            var board = DxpHelper.GetBoardFromDocument(pcbDocument);
            if (board is null)
                return;

            // The stackup is taken from PcbBoard, and only its via plating thickness, in mils, is
            // copied into the simulation settings.
            var lsmDocument = DXP.GlobalVars.Client?.GetLsmDocumentFromPcb(PcbBoard);
            if (lsmDocument?.GetState_Stackup() is not Rt_LayerStackManager.Interfaces.ILsmSdkStackup2 stackup)
                return;

            settings.ViaPlatingThickness = stackup.GetState_ViaPlatingThickness_mil();
        }

        private IPDNADocument LoadPDNADocument()
        {
            var pdnaDocument = Container.Resolve<IPDNADocument>();

            var documentHelper = Container.Resolve<IPDNADocumentHelper>();
            var board = DxpHelper.GetBoardFromDocument(
                DxpHelper.GetPcbDocumentFromProject(DxpHelper.GetProjectByFilePath(sourceFileName)));

            // When a board is found, the repository is initialized and given the new document
            // before the file is read into it.
            if (board is not null)
            {
                if (pdnaRepository is PDNARepository repo)
                    repo.Initialize(pdnaDocument as PDNADocument, Container, board);
                pdnaRepository?.LoadNewDocumentData(pdnaDocument);
            }

            documentHelper.Read(sourceFileName, pdnaDocument);

            // A board found through the project becomes PcbBoard; without one, the loaded document
            // is marked read-only.
            if (board is not null)
            {
                PcbBoard = board;

                if (pdnaDocument is PDNADocument document)
                    document.BoardFileName = PcbFileName;
            }
            else if (pdnaDocument is PDNADocument doc)
                doc.IsReadOnly = true;

            pdnaDocument.SetDocumentFileName(sourceFileName);

            return pdnaDocument;
        }

        private IPDNADocument CreatePDNADocument()
        {
            var document = Container.Resolve<IPDNADocument>();

            // PcbFileName is null when no board was found for the source path.
            document?.Initialize(PcbFileName);
            
            return document;
        }

        protected override string SetFileNameImpl(string argFileName)
        {
            // Names ending in .$$$ still reach the base implementation but are not stored on the
            // analysis document.
            if (PDNADocument is PDNADocument document && !argFileName.EndsWith(".$$$", StringComparison.Ordinal))
                document.SetDocumentFileName(argFileName);

            return base.SetFileNameImpl(argFileName);
        }

        public IProject PcbDocumentParentProject()
        {
            if (PcbBoard == null)
                return null;

            var workspace = DXP.GlobalVars.Client?.GetDXPWorkspace() as IWorkspace;
            var document = workspace?.DM_GetDocumentFromPath(PcbBoard.GetState_FileName());
            if (document == null)
                return null;

            var project = document.DM_Project();
            return project;
        }

        public void Dispose()
        {
            // Unregistration follows the subscriptions made in Initialize and
            // OpenPdnaPanelHandler. Panel view handlers are detached here because the panel view
            // belongs to the board document.
            Messenger?.Unregister<DocumentModifiedMessage>(this);
            Messenger?.Unregister<FileNameChangedMessage>(this);
            Messenger?.Unregister<OutdatedGeometrySynchronizedMessage>(this);
            Messenger?.Unregister<RestoreFocusMessage>(this);
            Messenger?.Unregister<OpenPdnaPanelMessage>(this, OpenPdnaPanelHandler);
            var boardDocument = DxpHelper.GetDocumentByPath(PcbBoard?.GetState_FileName());
            if (boardDocument?.GetViewByName("PDNAKeysightViolationPanelView") is PdnaServerDocumentPanelView panelView)
            {
                panelView.ViewConfigurationChanged -= OnViewConfigurationChanged;
                panelView.ViewConfigurationDisplayUnitsChanged -= OnViewConfigurationDisplayUnitsChanged;
            }
            Container?.Dispose();
            pdnInspectorViewModel?.Dispose();
        }

        protected override void SetBeingClosedImpl(bool argValue)
        {
            // Meshes are cleared once, when closing starts. A failed attempt leaves the flag
            // false, so a later close tries again.
            if (!isMeshesCleared && argValue)
                ClearMesh();

            base.SetBeingClosedImpl(argValue);
        }

        private void ClearMesh()
        {
            if (PcbBoard == null)
                return;
            try
            {
                // Highlights are reset and the board is invalidated before the meshes go, then the
                // graphical view is fully refreshed. Any exception is swallowed so closing
                // continues.
                PcbBoard.SetState_Navigate_HighlightObjectList(new RT_Workspace.THighlightMethodSet(), true);
                PcbBoard.ViewManager_GraphicallyInvalidatePrimitive(PcbBoard);

                PcbBoard.ClearMeshes();
                PcbBoard.Update_PCBGraphicalView(false, true);
                PcbBoard.ViewManager_FullUpdate();
                isMeshesCleared = true;
            }
            catch (Exception)
            {
                // ignored
            }
        }

        /// <summary>
        /// True when either stored id differs from the board's current one. Without a board, both
        /// current ids are 0. With a board whose state id is 7 and no synchronization yet, 0 != 7
        /// gives true until UpdateBoardStateId runs.
        /// </summary>
        public bool IsPcbStateModified
        {
            get
            {
                var boardStateId = GetBoardStateId();
                var layerStackStateId = GetLayerStackStateId();
                return lastPcbStateId != boardStateId || lastPcbLayerStackStateId != layerStackStateId;
            }
        }

        private uint GetBoardStateId()
        {
            return (PcbBoard as IPCB_BoardEx)?.GetState_StateId() ?? 0u;
        }

        /// <summary>
        /// Called for the synchronized-geometry message; it marks the present board state as the
        /// new baseline.
        /// </summary>
        public void UpdateBoardStateId()
        {
            lastPcbStateId = GetBoardStateId();
            lastPcbLayerStackStateId = GetLayerStackStateId();
        }

        private int GetLayerStackStateId()
        {
            var view = PcbBoard;
            if (view == null)
                return 0;

            return ((IPCB_LayerStackBase)view.GetState_MasterStack()).StateID();
        }

        public bool IsSynchronizationWithPcbNeeded()
        {
            return IsPcbStateModified;
        }

        /// <summary>
        /// Publishes a message naming this document as sender, so receivers can react to outdated
        /// geometry; ChangeUnitSystem below does the same for a unit change.
        /// </summary>
        public void OutdatedDataNotify()
        {
            Messenger?.Send(new OutdatedGeometryMessage(this));
        }

        public void ChangeUnitSystem()
        {
            Messenger?.Send(new UnitSystemChangedMessage(this));
        }
    }
}
