using Basic;
using PCBInterfaces;
using RT_PCB;

namespace Melnotro.Edp.Interfaces.DataHelpers;

/// <summary>
/// Helper service to access the PCB.
/// </summary>
public interface IPcbHelperService
{
    /// <summary>
    /// Get a comma-separated list of all class names of the net.
    /// </summary>
    string GetClassNamesForNet(IPCB_Net net, IPCB_Board board);

    /// <summary>
    /// Get a comma-separated string of all class names for a primitive.
    /// </summary>
    /// <param name="primitive">The net, component or layer of this primitive will be returned</param>
    string GetClassNamesForPrimitive(IPCB_Primitive primitive, TClassMemberKind memberKind, IPCB_Board board, bool addSuperClasses = false);

    /// <summary>
    /// Retrieve the name of the class with kind TClassMemberKind.Net
    /// </summary>
    string GetClassNameForNet(IPCB_Net net, IPCB_Board board);

    /// <summary>
    /// Retrieve the name of the class with kind TClassMemberKind.DifferentialPair
    /// </summary>
    string GetClassNameForDiffPair(IPCB_DifferentialPair diffPair, IPCB_Board board);

    /// <summary>
    /// Retrieve the name of the class with kind TClassMemberKind.Signal
    /// </summary>
    string GetClassNameForSignal(IPCB_PinPair signal, IPCB_Board board);

    /// <summary>
    /// Retrieve pad via template by id.
    /// </summary>
    /// <param name="id">Id of the PIN</param>
    /// <param name="board">the board.</param>
    IPCB_PadViaTemplate? GetPadViaTemplateById(string id, IPCB_Board board);

    /// <summary>
    /// Retrieve the pad via template for a PIN.
    /// </summary>
    /// <param name="primitive">The primitive. For PADs, a PIN, for pads in micro vias, the 3D-body connection, for drills, the pad.</param>
    /// <param name="board">The board</param>
    IPCB_PadViaTemplate? GetPadViaTemplateForPrimitive(IPCB_Primitive primitive, IPCB_Board board);

    /// <summary>
    /// Get all nets from the board.
    /// </summary>
    IEnumerable<IPCB_Net> GetNetList(IPCB_Board board);

    /// <summary>
    /// Handle display of drill pairs dialogue.
    /// </summary>
    void RunDrillPairsDialog(IPCB_Board board);

    /// <summary>
    /// Retrieve the drill pairs for the current board.
    /// </summary>
    /// <returns>The drill pair layers</returns>
    IEnumerable<IPCB_DrillLayerPair> GetDrillPairs(IPCB_Board board);
        
    /// <summary>
    /// Retrieve the microvias for the current board.
    /// </summary>
    /// <returns>the microvia layer pairs</returns>
    IEnumerable<IPCB_DrillLayerPair> GetMicroVias(IPCB_Board board);

    /// <summary>
    /// Perform 'action' on signal layers that are part of the set, but hidden (the not active or hidden option).
    /// </summary>
    void IterateSignalLayersIncludeHidden(IPCB_Board board, Action<IPCB_LayerObject> action);

    /// <summary>
    /// Retrieve the electrical layers.
    /// </summary>
    IEnumerable<IPCB_LayerObject> GetElectricalLayers(IPCB_Board board);

    /// <summary>
    /// Retrieve the signal layers.
    /// </summary>
    /// <param name="singleLayerModeComponentLayers">Include for a single layer mode PCB the components layers</param>
    IEnumerable<IPCB_LayerObject> GetSignalLayers(IPCB_Board board, bool singleLayerModeComponentLayers = false);

    /// <summary>
    /// Retrieve the internal plane layers.
    /// </summary>
    IEnumerable<IPCB_LayerObject> GetInternalPlaneLayers(IPCB_Board board);

    /// <summary>
    /// Retrieve the mechanical layers.
    /// </summary>
    IEnumerable<IPCB_LayerObject> GetMechanicalLayers(IPCB_Board board);

    /// <summary>
    /// Retrieve the miscellaneous layers.
    /// </summary>
    /// <param name="includeKeepout">Include the keepout layer</param>
    IEnumerable<IPCB_LayerObject> GetMiscLayers(
        IPCB_Board board,
        bool includeKeepout = false);

    /// <summary>
    /// Retrieve the free mechanical layers.
    /// </summary>
    IEnumerable<IPCB_LayerObject> GetFreeMechanicalLayers(IPCB_Board board);

    /// <summary>
    /// Retrieve the layers in the same order as Melnotro Designer shows in the layer stack config etc.
    /// </summary>
    /// <param name="includeKeepout">Include the keepout layer</param>
    IEnumerable<IPCB_LayerObject> GetLayersInDisplayOrder(IPCB_Board board, bool includeKeepout = false);

    /// <summary>
    /// Filter out non-valid layers. This is also often relevant for top/bottom because not in 3-D layout these layers are valid. 
    /// </summary>
    IEnumerable<IPCB_LayerObject> ApplyValidLayerSet(IEnumerable<IPCB_LayerObject> layers, IPCB_LayerRestriction layerRestriction);

    /// <summary>
    /// Include a layer that is missing from a set because it is Top/Bottom.
    /// </summary>
    IEnumerable<IPCB_LayerObject> AddLayerIfNotInSet(IEnumerable<IPCB_LayerObject> layers, TV7_Layer? layer, IPCB_Board board);

    /// <summary>
    /// Retrieve the keepout layer.
    /// </summary>
    IPCB_LayerObject GetKeepoutLayer(IPCB_Board board);

    /// <summary>
    /// Open the Layer Stack Manager dialog.
    /// </summary>
    /// <param name="parameters">Any parameters you want to pass into.</param>
    void OpenLayerStackManagerDialog(string? parameters=null);

    /// <summary>
    /// Returns the collected class names for the primitives
    /// </summary>
    /// <param name="board">The board</param>
    /// <param name="primitives">The lookup which TClassMemberKind for which primitive</param>
    /// <param name="addSuperClasses">Flag if sueprclasses of the classes containing the primitives should also be extracted</param>
    Dictionary<TClassMemberKind, List<string>> GetClassNamesForPrimitives(IPCB_Board board, Dictionary<TClassMemberKind, IPCB_Primitive> primitives, bool addSuperClasses = false);

    /// <summary>
    /// Do not use if not necessary because it sorts using an Melnotro interface.
    /// </summary>
    void SortDrillPairs(IPCB_Board board, List<IPCB_DrillLayerPair> drillPairs);
}
