/*
 * Hosts an SI analyzer document inside the design client and ties it to a PCB board. The document
 * is created under the source name with a .sik extension. Opening a .sik file loads the stored
 * document and finds its board through the owning project, while opening a board file creates a
 * new document for it. InitContainer must run before Initialize, which resolves the repository and
 * services, loads or creates the document, adds the editor view and subscribes to messenger
 * messages. Panel requests then open or reuse a panel view on the PCB document, and closing clears
 * the board meshes once.
 */
using Melnotro.ConstraintsManager.Module.DxpIntegration;
using Autofac;
using DXP;
using EDP;
using Infrastructure.Messaging.Interfaces;
using PCB;
using SIAnalyzer.Contracts.Repositories;
using SIAnalyzer.Contracts.Services;
using SIAnalyzer.DataModel.Objects;
using SIAnalyzer.PcbIntegration;
using SIAnalyzer.Repositories;
using SIAnalyzer.Services;
using SIAnalyzer.UI.Messages;
using SIAnalyzer.UI.View;
using SIAnalyzer.UI.ViewModels;
using System;
using System.IO;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

namespace SIAnalyzer.DxpIntegration;

public class SIAServerDocument : ServerDocument, IDisposable, IUndoRedoSupport
{
	private const int DocumentAddNotification = 36;
	private const int DocumentParentChangeNotification = 15;

	private readonly string sourceFileName;
	private bool isMeshesCleared;
	private IDispatcherService dispatcherService;
	private NormalEpScanPanelViewModel siaPanelViewModel;
	private EpScanPanelView siaPanelView;
	public SIAServerDocument(IServerModule argServerModule, string argKind, string argFileName)
		: base(argServerModule, argKind, Path.GetFileNameWithoutExtension(argFileName) + ".sik")
	{
		this.sourceFileName = argFileName;
		// Only a .pcbdoc source gets a board here; a .sik source gets its board later, while
		// loading.
		if (Path.GetExtension(Path.GetFileName(argFileName)).ToLower() == ".pcbdoc")
		{
			PcbBoard = IPCB_ServerInterfaceHelper.GetPCBBoardByPath(PCB.GlobalVars.PCBServer, argFileName);
		}
	}

	internal IContainer Container
	{
		get; private set;
	}

	internal IMessenger Messenger
	{
		get;
		private set;
	}

	internal SIARepository SiaRepository
	{
		get;
		private set;
	}

	public IPCB_Board PcbBoard
	{
		get; private set;
	}

	public string PcbFileName
	{
		get
		{
			return PcbBoard?.GetState_FileName();
		}
	}

	protected SIADocumentEditorView DocumentEditorView { get; private set; }

	protected override bool DoFileSaveImpl(string argKind)
	{
		// Without a container or a resolvable repository, nothing is saved and false is returned.
		if (Container?.TryResolve(out ISIARepository siaRepository) == true)
		{
			siaRepository.SaveDocument(GetFileName());
			return true;
		}

		return false;
	}


	public string GetCommandName_Undo()
	{
		return "SIAnalyzerKeysight:Undo";
	}
	public string GetCommandName_Redo()
	{
		return "SIAnalyzerKeysight:Redo";
	}

	public IContainerServiceProvider[] GetServices()
	{
		return new IContainerServiceProvider[]
		{
			new ContainerServiceProvider()
		};
	}

    public void InitContainer(IContainer container)
    {
        Container = container;
    }
    public void Initialize()
    {
        // Resolving the services below needs the container set by InitContainer.
        if (Container == null)
            throw new Exception("Container is null");

        SiaRepository = (SIARepository)Container.Resolve<ISIARepository>();

        dispatcherService = Container.Resolve<IDispatcherService>();
        dispatcherService.Initialize();

        var sourceFileNameExt = Path.GetExtension(Path.GetFileName(sourceFileName));
        var project = DxpHelper.GetProjectByFilePath(sourceFileName);

        // The extension test is case-insensitive, matching the lowercase comparison in the
        // constructor.
        if (string.Equals(sourceFileNameExt, ".sik", StringComparison.InvariantCultureIgnoreCase))
        {
            LoadSiaDocument(project);
        }
        else
        {
            CreateSiaDocument(project);
        }
        Messenger = Container.Resolve<IMessenger>();

        // This runs after loading or creating, so it sees the board they set, or null.
        SiaRepository.Initialize(Container, PcbBoard);

        // A stored full path takes precedence; otherwise the document's own file name is used.
        var fileName = !string.IsNullOrEmpty(SiaRepository.DocumentInternal.FullDocumentFilePath)
            ? SiaRepository.DocumentInternal.FullDocumentFilePath
            : SiaRepository.DocumentInternal.DocumentFileName;
        SetFileName(fileName);
        SetDisplayName(SiaRepository.DocumentInternal.DisplayName);
        var documentEditorForm = new SIADocumentEditorForm();
        DocumentEditorView = new SIADocumentEditorView(documentEditorForm, GetKind() + @"View", this);
        AddView(DocumentEditorView);
        DXP.GlobalVars.Client.BroadcastNotification(new DocumentNotification(DocumentAddNotification, this));

        Messenger?.Register<DocumentModifiedMessage>(this, OnDocumentModified);
        Messenger?.Register<OpenSiaPanelMessage>(this, OpenSiaPanelHandler);
    }

    private void OnDocumentModified(DocumentModifiedMessage message)
    {
        SetModified(message.Modified);
    }

    private void OpenSiaPanelHandler(OpenSiaPanelMessage message)
    {
        // Only nets and network classes open the panel; other senders are ignored.
        if (message.Sender is not (INetCommonDataModel or INetworkClassDataModel))
        {
            return;
        }

        // The panel lives on the PCB document, so nothing happens when that document cannot be
        // found, including when there is no board.
        var pcbDocument = DxpHelper.GetDocumentByPath(PcbBoard?.GetState_FileName());
        if (pcbDocument == null)
        {
            return;
        }

        // The view model and view are created once and reused; each request only passes the new
        // sender to SetData.
        siaPanelViewModel ??= new NormalEpScanPanelViewModel(SiaRepository);
        siaPanelViewModel.SetData(message.Sender);

        siaPanelView ??= new EpScanPanelView(siaPanelViewModel);

        SiaRepository.NavigateToPcb();

        var siaView = pcbDocument.GetViewByName("SiaKeysightPanelView") as SiaServerDocumentPanelView;
        if (siaView == null)
        {
            siaView = new SiaServerDocumentPanelView(new EpScanPanelForm(siaPanelView), "SiaKeysightPanelView", pcbDocument);
            pcbDocument.AddView(siaView);
            AddServerViewToClientAndShow(siaView, pcbDocument);
        }
        else
        {
            // The flag is raised only while the existing view is re-initialized and shown again,
            // and finally clears it even if that step throws.
            siaView.SuspendChangeParent = true;
            try
            {
                siaView.ReInitViewSource(siaPanelView);
                AddServerViewToClientAndShow(siaView, pcbDocument);
            }
            finally
            {
                siaView.SuspendChangeParent = false;
            }
        }

        // The panel is made visible and active only when the PCB document is shown.
        if (pcbDocument.GetIsShown())
        {
            DXP.GlobalVars.Client.GetGUIManager().SetPanelVisibleInCurrentForm("SiaKeysightPanelView", true);
            DXP.GlobalVars.Client.GetGUIManager().SetPanelActiveInCurrentForm("SiaKeysightPanelView");
        }
    }

    private void AddServerViewToClientAndShow(IServerDocumentView view, IServerDocument pcbDocument)
    {
        // The parent-change notification is sent on every call, but the create-panel command is
        // sent only when the PCB document is shown.
        DXP.GlobalVars.Client.BroadcastNotification(new DocumentNotification(DocumentParentChangeNotification, pcbDocument));
        if (pcbDocument.GetIsShown())
        {
            var initString = "Action=New|SetFocus=True|ObjectKind=Panel|ID=SiaKeysightPanelView";
            DxpHelper.SendCommandToModule("Client", "CustomizeResources", initString, view);
        }
    }
    private void LoadSiaDocument(IProject project)
    {
        SiaRepository.LoadDocument(sourceFileName);

        IPCB_Board board = null;

        // A stored board id is looked up in the project. Without an id, the document returned by
        // GetTheOnlyPcbDocumentFromProject is used, and its id is stored in the document.
        if (!string.IsNullOrEmpty(SiaRepository.DocumentInternal.BoardDocumentId))
        {
            if (project != null)
                board = DxpHelper.GetBoardFromDocument(DxpHelper.GetPcbDocumentFromProjectById(project,
                    SiaRepository.DocumentInternal.BoardDocumentId));
        }
        else
        {
            var pcbDocument = project != null ? DxpHelper.GetTheOnlyPcbDocumentFromProject(project) : null;
            if (pcbDocument != null)
            {
                board = DxpHelper.GetBoardFromDocument(DxpHelper.GetServerDocumentFromDocument(pcbDocument));
                SiaRepository.DocumentInternal.BoardDocumentId = pcbDocument.DM_DocumentID();
            }
        }

        // Without a board the document becomes read-only; with one, the board's file name is
        // recorded.
        if (board == null)
        {
            SiaRepository.DocumentInternal.IsReadOnly = true;
        }
        else
        {
            PcbBoard = board;
            SiaRepository.DocumentInternal.BoardFileName = PcbFileName;
        }
        // The .sik path it was loaded from becomes the full path, which Initialize then prefers as
        // the file name.
        SiaRepository.DocumentInternal.FullDocumentFilePath = sourceFileName;
    }

    /// <summary>
    /// The source path is the board file here; without a project document the board id stays
    /// unset.
    /// </summary>
    private void CreateSiaDocument(IProject project)
    {
        PcbBoard = IPCB_ServerInterfaceHelper.GetPCBBoardByPath(PCB.GlobalVars.PCBServer, sourceFileName);
        var document = new SIADocument { BoardFileName = PcbFileName };
        SiaRepository.DocumentInternal = document;
        var doc = project != null ? IProjectHelper.DM_GetDocumentFromPath(project, sourceFileName) : null;
        SiaRepository.DocumentInternal.BoardDocumentId = doc?.DM_DocumentID();
    }

    public IProject PcbDocumentParentProject()
    {
        if (PcbBoard == null)
        {
            return null;
        }

        // Each step is null-conditional, so a missing client, workspace or document yields null.
        return ((DXP.GlobalVars.Client?.GetDXPWorkspace() as IWorkspace)?.DM_GetDocumentFromPath(PcbBoard.GetState_FileName()))?.DM_Project();
    }

    /// <summary>
    /// Disposes the panel view model, removes the document-modified handler and then disposes the
    /// container.
    /// </summary>
    public void Dispose()
    {
        siaPanelViewModel?.Dispose();
        Messenger?.Unregister<DocumentModifiedMessage>(this);
        Container?.Dispose();
    }

    protected override void SetBeingClosedImpl(bool argValue)
    {
        // Meshes are cleared at most once, on a close request with argValue true.
        if (!isMeshesCleared & argValue)
        {
            ClearMesh();
        }

        base.SetBeingClosedImpl(argValue);
    }

    private void ClearMesh()
    {
        if (PcbBoard == null)
        {
            return;
        }
        // isMeshesCleared is set only after every step succeeds. Any exception is swallowed and
        // leaves the flag false, so a later close request tries again.
        try
        {
            PcbBoard.SetState_Navigate_HighlightObjectList(new RT_Workspace.THighlightMethodSet(), true);
            PcbBoard.ViewManager_GraphicallyInvalidatePrimitive(PcbBoard);
            PcbBoard.ClearMeshes();
            PcbBoard.Update_PCBGraphicalView(false, true);
            PcbBoard.ViewManager_FullUpdate();

            isMeshesCleared = true;
        }
        catch (Exception)
        {
        }
    }
}
