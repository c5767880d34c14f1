/*
 * Static pass-throughs that take a board as their first argument, call the same-named member on it
 * and return its result unchanged; a null board fails at the call. Two of them add work.
 * GetState_LayerColor ignores the board and reads colours from the system options of the server
 * module found by the name PCB. GetPcbComponentByRefDes walks the board's components with an
 * iterator that it creates and destroys itself.
 */
using Basic;
using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on a board given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class IPCB_BoardHelper
    {
        public static IPCB_BoardIterator BoardIterator_Create(IPCB_Board board) => board.BoardIterator_Create();

        /// <summary>
        /// The iterator goes by ref straight to the board, so anything the board writes back
        /// reaches the caller's variable. GetPcbComponentByRefDes shows the pairing: create, use,
        /// then destroy in a finally.
        /// </summary>
        public static void BoardIterator_Destroy(IPCB_Board board, ref IPCB_BoardIterator argIterator) => board.BoardIterator_Destroy(ref argIterator);

        public static IPCB_SpatialIterator SpatialIterator_Create(IPCB_Board board) => board.SpatialIterator_Create();

        public static void SpatialIterator_Destroy(IPCB_Board board, ref IPCB_SpatialIterator argIterator) => board.SpatialIterator_Destroy(ref argIterator);

        public static IPCB_BoardOutline GetState_BoardOutline(IPCB_Board board) => board.GetState_BoardOutline();

        public static IPCB_BoardOutline CreateBoardOutline(IPCB_Board board) => board.CreateBoardOutline();

        /// <summary>
        /// The EDP highlight set is copied into a new workspace set through its array form, and
        /// passed on with the clear flag as given.
        /// </summary>
        public static void SetState_Navigate_HighlightObjectList(IPCB_Board board, EDP.THighlightMethodSet argHighlightMethods, bool argClearExisting) => board.SetState_Navigate_HighlightObjectList(new RT_Workspace.THighlightMethodSet(argHighlightMethods.ToArray()), argClearExisting);

        public static IPCB_MasterLayerStack GetState_MasterStack(IPCB_Board board) => board.GetState_MasterStack();

        public static IPCB_LayerStack GetState_LayerStack(IPCB_Board board) => board.GetState_LayerStack();

        /// <summary>A layer's colour: the PCB editor's system options hold the layer colours the board is shown in.</summary>
        public static uint GetState_LayerColor(IPCB_Board board, TV6_Layer layer) => ((IPCB_ServerInterface)DXP.GlobalVars.Client.GetServerModuleByName("PCB")).GetState_SystemOptions().GetState_LayerColors(layer);

        public static IPCB_LayerStack_V7 GetState_LayerStack_V7(IPCB_Board board) => board.GetState_LayerStack_V7();

        public static IPCB_LayerObjectIterator LayerIterator(IPCB_Board board) => board.LayerIterator();

        public static void SetState_MeshViewMode(IPCB_Board board, int argMeshID, TPCBMeshViewMode argMode) => board.SetState_MeshViewMode(argMeshID, argMode);

        /// <summary>
        /// Each call wraps the board's raw viewport rectangle in a new CoordRect.
        /// </summary>
        public static CoordRect GraphicalView_ViewportRect(IPCB_Board board) => new CoordRect(board.GraphicalView_ViewportRect());

        public static TUnit GetState_DisplayUnit(IPCB_Board board) => board.GetState_DisplayUnit();

        public static void SetState_DisplayUnit(IPCB_Board board, TUnit argn) => board.SetState_DisplayUnit(argn);

        public static IPCB_GraphicalView GetState_MainGraphicalView(IPCB_Board board) => board.GetState_MainGraphicalView();

        public static IPCB_Primitive GetState_SelectecObject(IPCB_Board board, int argIndex) => board.GetState_SelectecObject(argIndex);

        public static IPCB_PinPairsManager GetState_PinPairsManager(IPCB_Board board) => board.GetState_PinPairsManager();

        public static IPCB_Sheet GetState_PCBSheet(IPCB_Board board) => board.GetState_PCBSheet();

        public static IPCB_DrillLayerPair GetState_LayerPairByPairEx(IPCB_Board board, TV7_Layer argLowLayer, TV7_Layer argHighLayer, TDrillLayerPairType argDrillLayerPairType) => board.GetState_LayerPairByPairEx(argLowLayer, argHighLayer, argDrillLayerPairType);

        /// <summary>
        /// The board's component whose designator is the given text (case ignored), or null.
        /// </summary>
        public static IPCB_Component GetPcbComponentByRefDes(IPCB_Board board, string refDes)
        {
            IPCB_BoardIterator iterator = board.BoardIterator_Create();
            try
            {
                // The filter limits the walk to component objects, so no other object kinds are
                // visited.
                iterator.AddFilter_ObjectSet(new RT_PCB.TObjectSet(TObjectId.eComponentObject));
                // The walk ends when FirstPCBObject or NextPCBObject returns null.
                for (var prim = iterator.FirstPCBObject(); prim != null; prim = iterator.NextPCBObject())
                {
                    // The first match in iteration order wins; for example, refDes "r1" matches a
                    // component named "R1". A component with no name object yields null text, so
                    // it matches only a null refDes.
                    if (prim is IPCB_Component component && string.Equals(component.GetState_Name()?.GetState_Text(), refDes, System.StringComparison.OrdinalIgnoreCase))
                        return component;
                }
                return null;
            }
            finally
            {
                // Runs on the found path, the not-found path and when the loop throws, so the
                // iterator is handed back to the board in every case once it has been created.
                board.BoardIterator_Destroy(ref iterator);
            }
        }
    }
}
