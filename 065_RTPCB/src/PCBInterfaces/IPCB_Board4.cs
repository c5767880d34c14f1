using System.Runtime.InteropServices;
using Basic;
using RT_PCB;

namespace PCBInterfaces
{
    /// <summary>
    /// Board members the board configuration panel (109) reads beyond IPCB_Board2 and the board's
    /// extension interfaces: the layer-set manager, the current layer, the route tool path layer,
    /// clearing layers and moving primitives between layers.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_Board4 : IPCB_Board2, IPCB_BoardEx, IPCB_BoardEx2
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_BoardLayerSetManager GetState_BoardLayerSetManager();

        TV7_Layer GetState_CurrentLayerV7();

        void SetState_CurrentLayerV7(TV7_Layer argLayer);

        TV7_Layer GetState_RouteToolPathLayer();

        void SetState_RouteToolPathLayer(TV7_Layer argLayer);

        /// <summary>Makes the board's current layer set the one the layer-set manager holds as current.</summary>
        void LayerSetsManager_UpdateCurrentLayerSet();

        void SetState_DocumentHasChanged();

        /// <summary>Moves every primitive on the first layer onto the second.</summary>
        void RepositionPrimitivesFromLayerToLayer(TV7_Layer argFromLayer, TV7_Layer argToLayer);

        /// <summary>Removes the layer's primitives; false when the layer cannot be cleared (the user is asked unless silent).</summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClearLayer(TV7_Layer argLayer, [MarshalAs(UnmanagedType.I1)] bool argSilentMode);

        [return: MarshalAs(UnmanagedType.I1)]
        bool CanClearLayer(TV7_Layer argLayer, [MarshalAs(UnmanagedType.I1)] bool argSilentMode);

        [return: MarshalAs(UnmanagedType.I1)]
        bool CanClearLayerPair(TV7_Layer argLayerA, TV7_Layer argLayerB, [MarshalAs(UnmanagedType.I1)] bool argSilentMode);

        /// <summary>Adds a drill pair of the kind between the two layers and returns it.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_DrillLayerPair AddLayerPairEx(TV7_Layer argLowLayer, TV7_Layer argHighLayer, TDrillLayerPairType argDrillLayerPairType);

        /// <summary>Takes the drill pair at the index (as GetState_LayerPair reads it) off the board's list.</summary>
        void DeleteLayerPair(int argIndex);

        void DestroyDrillLayerPair([MarshalAs(UnmanagedType.Interface)] IPCB_DrillLayerPair argLayerPair);

        // Refreshes the board's layer data after its layers or rules changed (038's rules export).
        void UpdateDataAfterLayersChanged([MarshalAs(UnmanagedType.I1)] bool argUpdateViews);

        // The board's custom rule sets (114's rules and violations panel).
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_RuleSetManager GetState_RuleSetManager();

        // The board's 3D movies (114's 3D movies panel), as the data model's board hands them out.
        [return: MarshalAs(UnmanagedType.Interface)]
        PCB3DMovieMakerInterfaces.IPCB3DMovieManager GetState_PCB3DMovieManager();
    }
}
