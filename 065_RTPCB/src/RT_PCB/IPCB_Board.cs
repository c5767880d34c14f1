using System;
using System.Runtime.InteropServices;
using Basic;
using RT_Workspace;

namespace RT_PCB
{
    /// <summary>
    /// The board is itself a PCB object: callers hand it to code that takes an IPCB_Primitive,
    /// test its object id against eBoardObject, and use the primitive members (BeginModify,
    /// EndModify, GetState_UniqueId, SetState_UniqueID, I_ObjectAddress) on it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_Board : IPCB_Primitive
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_FileName();

        int GetState_BoardID();

        double GetState_BoardVersion();

        TUnit GetState_DisplayUnit();

        void SetState_DisplayUnit(TUnit argn);

        TDesignatorDisplayMode GetState_DesignatorDisplayMode();

        int GetState_XOrigin();

        void SetState_XOrigin(int argValue);

        int GetState_YOrigin();

        void SetState_YOrigin(int argValue);

        double GetState_SnapGridSizeX();

        double GetState_SnapGridSizeY();

        /// <summary>
        /// Callers destroy every iterator they create through BoardIterator_Destroy, which clears
        /// the reference.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_BoardIterator BoardIterator_Create();

        void BoardIterator_Destroy([MarshalAs(UnmanagedType.Interface)] ref IPCB_BoardIterator argIterator);

        void AddPCBObject([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPCBObject);

        void RemovePCBObject([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPCBObject);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Group BoardGroup();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_BoardOutline GetState_BoardOutline();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_BoardOutline CreateBoardOutline();

        void UpdateBoardOutline();

        void RebuildBoardOutline(TV7_Layer argDefiningLayer);

        void RebuildSplitBoardRegions([MarshalAs(UnmanagedType.I1)] bool argValue);

        void RebuildPadCaches();

        void InvalidateScopeTester();

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasServerDocument();

        void EnableAllPrimitives([MarshalAs(UnmanagedType.I1)] bool argMakeEnabled);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Sheet GetState_PCBSheet();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_GraphicalView GetState_MainGraphicalView();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerStack GetState_LayerStack();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerStack_V7 GetState_LayerStack_V7();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_MasterLayerStack GetState_MasterStack();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_MechanicalLayerPairs GetState_MechanicalPairs();

        [return: MarshalAs(UnmanagedType.BStr)]
        string LayerName(TV7_Layer argLayer);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LayerIsUsed(TV7_Layer argLayer);

        void SetState_LayerIsUsed(TV7_Layer argLayer, [MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_LayerIsDisplayed(TV7_Layer argLayer, [MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerObjectIterator LayerIterator();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerObjectIterator LayerIterator_IncludeNonEditable();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerObjectIterator SignalLayerIterator();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerObjectIterator ElectricalLayerIterator();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerObjectIterator InternalPlaneLayerIterator();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerObjectIterator MechanicalLayerIterator();

        /// <summary>
        /// Drill pairs are read by index from 0 to GetState_DrillLayerPairsCount() - 1.
        /// </summary>
        int GetState_DrillLayerPairsCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_DrillLayerPair GetState_LayerPair(int argIndex);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_DrillLayerPair GetState_LayerPairByPairEx(TV7_Layer argLowLayer, TV7_Layer argHighLayer, TDrillLayerPairType argDrillLayerPairType);

        void AddLayerPair(TV7_Layer argLowLayer, TV7_Layer argHighLayer);

        int GetState_LogicalComponentNetCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Net GetState_LogicalComponentNet(int argIndex);

        int GetState_ComponentNetCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_ComponentNet GetState_ComponentNet(int argIndex);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PinPairsManager GetState_PinPairsManager();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PadViaLibrary GetState_PadViaLibrary();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PadViaLibrary GetState_PadViaCache();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PadViaTemplate GetPadViaTemplateForPrimitive([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PadViaTemplate FindLinkedBoardTemplate([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);

        void LinkToTemplate([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive, [MarshalAs(UnmanagedType.Interface)] IPCB_PadViaTemplate argTemplate);

        /// <summary>
        /// Selected objects are read by index from 0 to GetState_SelectecObjectCount() - 1.
        /// </summary>
        int GetState_SelectecObjectCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive GetState_SelectecObject(int argIndex);

        int SelectedObjectsCount();

        void SelectedObjects_Add([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);

        void SelectedObjects_Clear();

        /// <summary>
        /// Each BeginUpdate is paired with an EndUpdate.
        /// </summary>
        void SelectedObjects_BeginUpdate();

        void SelectedObjects_EndUpdate();

        void AddObjectToHighlightObjectList([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);

        void SetState_Navigate_HighlightObjectList(THighlightMethodSet argHighlightMethods, [MarshalAs(UnmanagedType.I1)] bool argClearExisting);

        /// <summary>
        /// Lets the user pick two corners in the view; the ref ints receive them, and the result
        /// is false when the user cancels.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ChooseRectangleByCorners(string argPrompt1, string argPrompt2, ref int argX1, ref int argY1, ref int argX2, ref int argY2);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ReportStackupCompatibilityForEmbeddedBoards([MarshalAs(UnmanagedType.I1)] bool argRunReport);

        void SetState_SwitchOutputCapabilityMode([MarshalAs(UnmanagedType.I1)] bool argOutputCapability);

        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_ViewConfigFromString_ForceRebuild([In] [MarshalAs(UnmanagedType.BStr)] string argConfigType, [In] [MarshalAs(UnmanagedType.BStr)] string argConfig);

        /// <summary>
        /// Looks up the object with the given id on this board and queries it for argIID.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SupportsObjectInterface([MarshalAs(UnmanagedType.BStr)] string argId, Guid argIID, [MarshalAs(UnmanagedType.Interface)] out object argIntf);

        void Update_PCBGraphicalView([MarshalAs(UnmanagedType.I1)] bool argForceRebuild, [MarshalAs(UnmanagedType.I1)] bool argRedrawView);

        void ViewManager_FullUpdate();

        void ViewManager_UpdateLayerTabs();

        /// <summary>
        /// Callers destroy every spatial iterator they create through SpatialIterator_Destroy, which
        /// clears the reference.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_SpatialIterator SpatialIterator_Create();

        void SpatialIterator_Destroy([MarshalAs(UnmanagedType.Interface)] ref IPCB_SpatialIterator argIterator);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ViaHasConnectionOnLayer([MarshalAs(UnmanagedType.Interface)] IPCB_Via argVia, TV7_Layer argLayer);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_SignalLayerSet GetState_CurrentSignalLayerSet();
        int PrimPrimDistance([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive1, [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive2);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Rule FindDominantRuleForObjectPair([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive1, [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive2, TRuleKind argRuleKind);

        /// <summary>
        /// Where the board's cursor stands (the reuse topology's interactive move starts there).
        /// </summary>
        void SetState_XCursor(int argValue);

        void SetState_YCursor(int argValue);

        /// <summary>Whether the board's view shows it in 3D.</summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ViewConfigIs3D();

        /// <summary>The layer the board's view works on, in the layer numbering of V7.</summary>
        TV7_Layer GetState_CurrentLayerV7();

        /// <summary>Undoes the board's last change (the editor's Undo).</summary>
        void DoUndo();

        /// <summary>Redraws one primitive of the board's views (the mechatronic platform's indication).</summary>
        void ViewManager_GraphicallyInvalidatePrimitive([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);

        /// <summary>Marks the board's document as changed.</summary>
        void SetState_DocumentHasChanged();

        /// <summary>The board's origin in world coordinates (set after a board move).</summary>
        void SetState_WorldXOrigin(int argValue);

        void SetState_WorldYOrigin(int argValue);

        /// <summary>The Z of the board's top and bottom faces.</summary>
        void GetState_ZTopBottom(out float argZTop, out float argZBottom);

        /// <summary>Sends a message to the board's views (the Allegro importer invalidates them before it translates).</summary>
        void DispatchMessage(IntPtr argSource, IntPtr argDestination, UInt16 argMessageID, IntPtr argMessageData);

        /// <summary>Whether the board's views draw the grid as dots.</summary>
        void SetState_DrawDotGrid([MarshalAs(UnmanagedType.I1)] bool argValue);

        // A new unique id for a primitive of this board, and the rebuilding of the primitives' handles
        // after ids changed.
        [return: MarshalAs(UnmanagedType.BStr)]
        string GenerateUniqueID();
        void RecreateHandles();

        /// <summary>Whether a system of the board (e.g. "Polygon": its polygons' pours) is valid; the KiCad importer turns
        /// the polygons' off while it adds objects and repours them later.</summary>
        void SetState_SystemValid([MarshalAs(UnmanagedType.BStr)] string argSystem, [MarshalAs(UnmanagedType.I1)] bool argValid);

        // What the PDN analyzer (part 271) asks of the board and its view: meshes drawn over the
        // board (added from their JSON text, shown, hidden, deleted by id), the view's rectangle,
        // zoom and configuration, the current layer in both numberings, a layer's visibility, a
        // location the user picks and the mesh patch under a point.
        int AddMesh([MarshalAs(UnmanagedType.BStr)] string argMesh);
        void DeleteMesh(int argMeshID);
        void ClearMeshes();
        void SetState_MeshViewMode(int argMeshID, TPCBMeshViewMode argMode);
        TCoordRect GraphicalView_ViewportRect();
        TCoordRect Internal_GraphicalView_ViewportRect();
        void GraphicalView_ZoomOnRect(int argX1, int argY1, int argX2, int argY2);
        void GraphicalView_ZoomRedraw();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ViewConfigAsString([MarshalAs(UnmanagedType.BStr)] out string argConfigType, [MarshalAs(UnmanagedType.BStr)] out string argConfig);
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_ViewConfigFromString([MarshalAs(UnmanagedType.BStr)] string argConfigType, [MarshalAs(UnmanagedType.BStr)] string argConfig);
        TV6_Layer GetState_CurrentLayer();
        void SetState_CurrentLayerV7(TV7_Layer argLayer);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LayerIsDisplayed(TV7_Layer argLayer);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ChooseLocation(ref int argX, ref int argY, [MarshalAs(UnmanagedType.BStr)] string argPrompt);
        int GetState_XCursor();
        int GetState_YCursor();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetMeshPatchFromPoint(int argX, int argY, ref int argMeshID, ref int argPatchIndex0, ref int argPatchIndex1, ref int argPatchIndex2, ref int argIntersectionX, ref int argIntersectionY, ref int argIntersectionZ);

        /// <summary>The colour the board shows a layer in, the layer given by its V6 number (the web review export reads it).</summary>
        uint GetState_LayerColor(byte argV6Layer);
    }
}
