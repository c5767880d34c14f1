using System;
using System.Runtime.InteropServices;
using Basic;
using RT_PCB;
using RT_Workspace;
using rt_basic;

namespace PCBInterfaces
{
    /// <summary>
    /// Board members beyond RT_PCB.IPCB_Board: warehouse registration, unions, rule runs,
    /// navigation highlighting and the view manager.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_Board2 : RT_PCB.IPCB_Board
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsLibrary();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_GraphicalView GetState_GraphicalView();

        /// <summary>
        /// Callers test the result against the graphical view configuration interfaces.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetState_GraphicalViewConfiguration();

        /// <summary>
        /// The window holding this board's document; callers query it for IPCBDocumentInterface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetState_ServerWindow();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_GridManager GetState_GridManager();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PercentController GetState_PercentController();

        /// <summary>
        /// The PCB server's dialog manager, the status bar's process messages and the placer's
        /// options, as the board's tools reach them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Kernel.IUIManager GetState_UIManager();

        [return: MarshalAs(UnmanagedType.Interface)]
        HeadsUpInterface.IProcessStatusMessage GetState_ProcessStatus();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_AdvancedPlacerOptions GetState_PlacerOptions();

        [return: MarshalAs(UnmanagedType.Interface)]
        EventHandlerInterfaceDecl.IPCB_DataIntegrityMonitor GetState_DataIntegrityMonitor();

        /// <summary>
        /// Fonts are read by index from 0 to AbsentTTFontsDetectedOnLoadCount() - 1.
        /// </summary>
        int AbsentTTFontsDetectedOnLoadCount();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAbsentTTFontDetectedOnLoad(int argPos);

        void RegisterWithPrimaryWarehouse([MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP);

        void CancelPrimaryWarehouseRegistration([MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP);

        void UpdateDefaultPrimitives();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_Group CreateGroup();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_Rule CreateRuleObject(TRuleKind argRuleKind);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_RoomAlignParameters CreateRoomAlignParameters();

        /// <summary>
        /// The four lists are filled by the host with the components, nets, primitives and
        /// unconnected primitives found in the room.
        /// </summary>
        void FindRoomObjects([MarshalAs(UnmanagedType.I1)] bool argSelectedPrimsOnly, [MarshalAs(UnmanagedType.I1)] bool argFullEnclosedOnly, [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Rule argRoom, [MarshalAs(UnmanagedType.Interface)] IInterfaceList argComponents, [MarshalAs(UnmanagedType.Interface)] IInterfaceList argNets, [MarshalAs(UnmanagedType.Interface)] IInterfaceList argPrimitives, [MarshalAs(UnmanagedType.Interface)] IInterfaceList argUnconnectedPrims, [MarshalAs(UnmanagedType.I1)] bool argAllTouchingPrims, [MarshalAs(UnmanagedType.I1)] bool argExcludeNoNetObjs);

        void ProcessLayersInDisplayOrder([MarshalAs(UnmanagedType.Interface)] IPCB_LayerProcessInterface argCallback);

        /// <summary>
        /// Lets the user pick a point in the view; the ref ints receive it, and the result is
        /// false when the user cancels.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ChooseLocation(ref int argX, ref int argY, string argPrompt);

        void CorrectWithZoomPrecision(ref TCoordRect argR);

        int SortedRules_Count(TRuleKind argRuleKind);

        [return: MarshalAs(UnmanagedType.Interface)]
        object SortedRules(TRuleKind argRuleKind);

        void RunViolationReportForRuleSet(ref TRuleSet argRuleSet);

        /// <summary>
        /// Checks only the given rules of the kinds in argRuleSet.
        /// </summary>
        void RunViolationReportForRuleSet(ref TRuleSet argRuleSet, [MarshalAs(UnmanagedType.Interface)] IInterfaceList argRules);

        void ClearViolationsForRuleSet(ref TRuleSet argRuleSet);

        void ClearViolationsForRuleSet(ref TRuleSet argRuleSet, [MarshalAs(UnmanagedType.Interface)] IInterfaceList argRules);

        /// <summary>
        /// Unions are read by index from 0 to UnionManager_ItemsCount() - 1.
        /// </summary>
        int UnionManager_ItemsCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_Primitive UnionManager_GetItem(int argIndex);

        void UnionManager_RegisterUnion([MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argUnion);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_SmartUnionObject UnionManager_GetSmartUnionByIndex(int argUnionIndex);

        void ViaShielding_PerformRemove();

        void ViaShielding_PerformRemoveByIndex(int argUnionIndex);

        void ViaStitching_PerformRemove();

        void Navigate_Clear();

        void HighlightManager_Clear();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_Group Navigate_GetAffectedObjectsList([MarshalAs(UnmanagedType.Interface)] IInterfaceList argObjectList);

        void Navigate_HighlightGroup([MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Group argGroup, THighlightMethodSet argHighlightMethods, [MarshalAs(UnmanagedType.I1)] bool argClearExisting, [MarshalAs(UnmanagedType.I1)] bool argClassicalMask);

        void ViewManager_GraphicallyInvalidatePrimitive([MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argPrimitive);

        void ViewManager_UpdateViews();

        void ViewManager_UpdateWindows();
    }
}
