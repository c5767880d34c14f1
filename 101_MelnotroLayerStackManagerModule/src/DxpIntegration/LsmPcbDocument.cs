using System.Runtime.InteropServices;
using RT_ClientServerInterface;
using Melnotro.LayerStackManager.Module.PcbIntegration;
using Melnotro.LayerStackManager.Module.PcbIntegration.Providers;
using Melnotro.LayerStackManager.Services;
using PCBInterfaces;
using IPCB_Board = RT_PCB.IPCB_Board;

namespace Melnotro.LayerStackManager.Module.DxpIntegration;

/// <summary>
/// The layer stack of a board document: its stackup document reads and writes the board's layers
/// (PcbStackupDataProvider) and is saved as "&lt;board file&gt;.pcbstackup", a generated document of
/// the board's project.
/// </summary>
[ComVisible(true)]
[ClassInterface(ClassInterfaceType.AutoDispatch)]
public class LsmPcbDocument : LsmDocumentBase, Rt_LayerStackManager.Interfaces.ILayerStackServerDocumentHelper
{
    private readonly PcbLayerStackProviderManager providerManager;

    public LsmPcbDocument(
        IServerModule argServerModule,
        PcbLayerStackProviderManager providerManager,
        string argKind,
        string argPcbFileName)
        : base(argServerModule, argKind, GetStackupFilePath(argPcbFileName))
    {
        this.providerManager = providerManager;
        PcbFileName = argPcbFileName;
    }

    /// <summary>
    /// The stackup file of a board: "Main.PcbDoc" gives "Main.PcbDoc.pcbstackup".
    /// </summary>
    public static string GetStackupFilePath(string pcbFileName) => pcbFileName + ".pcbstackup";

    /// <summary>
    /// The full file name of the board document this stack belongs to.
    /// </summary>
    public string PcbFileName { get; }

    public IServerDocument GetParentPcbDocument() => DXP.GlobalVars.Client?.GetDocumentByPath(PcbFileName);

    public IPCB_Board GetBoard() => (GetParentPcbDocument() as IPCBDocumentInterface)?.GetIBoard();

    private IPcbLsmSynchronizationDataProvider SynchronizationDataProvider =>
        StackupDocument?.DocumentDataProvider as IPcbLsmSynchronizationDataProvider;

    /// <summary>
    /// The board's stack changed since it was last read (layers edited in the board editor).
    /// </summary>
    public bool IsSynchronizationWithPcbNeeded() => SynchronizationDataProvider?.IsPcbStateModified == true;

    /// <summary>
    /// Reads the board's layers again, merges the open document's own data into them and loads the
    /// result into the open document.
    /// </summary>
    public void SynchronizeDataFromPcb()
    {
        var merged = SynchronizationDataProvider?.MergeChanges(StackupDocument);
        if (merged != null)
            StackupDocument.DocumentEditor.LoadDocumentData(merged);
    }

    public void AddToDxpWorkspace() =>
        DXP.GlobalVars.DXPWorkSpace?.DM_GetDocumentFromPath(PcbFileName)?.DM_Project()?.DM_AddGeneratedDocument(GetFileName());

    public void RemoveDocumentFromWorkspace() =>
        DXP.GlobalVars.DXPWorkSpace?.DM_GetDocumentFromPath(PcbFileName)?.DM_Project()?.DM_RemoveSourceDocument(GetFileName());

    protected override IStackupDocumentInternal CreateStackupDocument()
    {
        var board = GetBoard() as IPCB_Board4;
        var integrationServicesProvider = new PcbStackupIntegrationServicesProvider(LsmComponent, providerManager, board, GetFileName());
        return LsmComponent.CreateStackupDocument(integrationServicesProvider) as IStackupDocumentInternal;
    }

    protected override LsmDocumentEditorViewBase CreateView(LsmDocumentEditorForm form) =>
        new LsmDocumentEditorView(form, GetKind() + "View", this);
}
