/*
 * Defines the COM contract for a via in the PCB data model, through which code reads and changes
 * it across an IUnknown-based vtable. Most state comes as GetProperty_/SetProperty_ pairs, many
 * keyed by a TV7_Layer so each layer of the stack can hold its own size, thermal relief, split
 * plane or straddling flag. GetState_ calls and commands such as ValidateSizes, UpdateStackSizes
 * and RebuildModel act on the via as a whole. Calls are bound by slot position, so the order of
 * declarations here is part of the binary contract.
 */
using Basic;
using RT_PCB;
using PCBDataModel.Interfaces.GenericObject;
using PCBDataModel.Interfaces.LayerObj;
using PCBDataModel.Interfaces.Primitive;
using PCBDataModel.Interfaces.SafeLayerToBoolean;
using PCBDataModel.Interfaces.SafeLayerToCoord;
using PCBDataModel.Interfaces.SafeGenericList;
using PCBDataModel.Interfaces.SafeLayerToObject;
using PCBDataModel.Interfaces.SplitPlane;
using PCBDataModel.Interfaces.StackObject;
using PCBDataModel.Interfaces.Track;
using System;
using System.Runtime.InteropServices;
namespace PCBDataModel.Interfaces.Via
{

    /// <summary>
    /// The Guid is the identity used by QueryInterface. InterfaceIsIUnknown means there is no
    /// IDispatch path, so each method is reached by its slot, counted after the three IUnknown
    /// slots in the order declared below. Inserting, removing or moving a member shifts every later
    /// slot and breaks any caller or implementation built against the old layout.
    /// </summary>
    [ComVisible(true), Guid("92507D83-414A-4736-808A-FF8FA11EF79B"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]

    public interface IPCBDM_Via : IPCBDM_StackObject, IPCBDM_Object
    {

        /// <summary>
        /// The value comes back as a pointer-sized IntPtr, so no marshalling is applied and it is
        /// handed over exactly as the other side produced it.
        /// </summary>
        IntPtr UID();
        /// <summary>
        /// UnmanagedType.Interface marshals the result as a COM interface pointer and presents it
        /// as the declared interface type; a null pointer arrives as null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_StackCache GetProperty_Cache();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_LayerStack GetProperty_LayerStack();
        void SetProperty_LayerStack([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerStack argValue);
        /// <summary>
        /// UnmanagedType.I1 carries the bool as a single byte, not the default four-byte Win32
        /// BOOL, so the other side must read and write one byte. Every bool in this interface uses
        /// the same one-byte form.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_BackDrillSource();
        int GetProperty_HolePositiveTolerance();
        void SetProperty_HolePositiveTolerance([In] int argValue);
        int GetProperty_HoleNegativeTolerance();
        void SetProperty_HoleNegativeTolerance([In] int argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsTenting();
        /// <summary>
        /// This setter omits [In], but a by-value parameter is marshalled in only by default, so it
        /// behaves like the setters below that spell [In] out.
        /// </summary>
        void SetProperty_IsTenting([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsTenting_Top();
        void SetProperty_IsTenting_Top([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsTenting_Bottom();
        void SetProperty_IsTenting_Bottom([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_SafeLayerToObject GetProperty_SplitPlanes();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_SafeLayerToBoolean GetProperty_RemovedPads();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsHoleStraddling([In] TV7_Layer argLayer);
        void SetProperty_IsHoleStraddling([In] TV7_Layer argLayer, [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_SplitPlane GetProperty_vSplitPlanes([In] TV7_Layer argLayer);
        void SetProperty_vSplitPlanes([In] TV7_Layer argLayer, [In, MarshalAs(UnmanagedType.Interface)] IPCBDM_SplitPlane argValue);
        /// <summary>
        /// The relief kind and the relief data for a layer go through separate getter and setter
        /// pairs, so changing both for one layer takes two setter calls with the same layer.
        /// </summary>
        TPadViaThermalReliefDataType GetProperty_ThermalReliefDataType([In] TV7_Layer argDataForLayer);
        void SetProperty_ThermalReliefDataType([In] TV7_Layer argDataForLayer, [In] TPadViaThermalReliefDataType argValue);
        TPadViaThermalReliefData GetProperty_ThermalReliefData([In] TV7_Layer argDataForLayer);
        void SetProperty_ThermalReliefData([In] TV7_Layer argDataForLayer, [In] TPadViaThermalReliefData argReliefData);
        int GetProperty_ManualThermalReliefsCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IStackObjectThermalReliefIterator GetProperty_ThermalReliefsIterator();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsBackDrillLayer([In] TV7_Layer argLayer);
        void RemoveThermalRelief([In] TV7_Layer argDataForLayer);
        void SetAllThermalReliefsToRule();
        void RecalculateSplitPlaneConnections();
        void RebuildModel();
        int GetProperty_BottomUnusedStub();

        int GetProperty_TopUnusedStub();
        void AddBackDrill([MarshalAs(UnmanagedType.Interface)] IPCBDM_StackObject argBackDrill);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasBackDrillVia([MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argBackDrill);
        /// <summary>
        /// The layer is passed by ref, so it is marshalled in and copied back on return. The callee
        /// can replace the caller's variable as well as return the int, and C# requires the caller
        /// to pass an initialised TV7_Layer.
        /// </summary>
        int GetState_TopUnusedStub(ref TV7_Layer argLayer);

        /// <summary>
        /// This call has the same ref in-and-out contract as GetState_TopUnusedStub.
        /// </summary>
        int GetState_BottomUnusedStub(ref TV7_Layer argLayer);
        int GetProperty_HoleOversize();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_SafeGenericListAdapter GetProperty_Backdrills();
        TV7_Layer GetProperty_TopLayer();

        TV7_Layer GetProperty_BottomLayer();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Plated();
        void InvalidatePcbPrim();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PadViaTemplateLink GetProperty_TemplateLink();
        void SetProperty_TemplateLink([MarshalAs(UnmanagedType.Interface)] IPCB_PadViaTemplateLink argTemplateLink);
        TDrillLayerPairType GetProperty_DrillLayerPairType();
        void SetProperty_DrillLayerPairType([In] TDrillLayerPairType argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_SizesValid();
        void SetProperty_SizesValid([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ViaNeedsUpdate();
        void SetProperty_ViaNeedsUpdate([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsAssyTestPointTop();
        void SetProperty_IsAssyTestPointTop([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsAssyTestPointBtm();
        void SetProperty_IsAssyTestPointBtm([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        int GetProperty_MaxSize();
        void SetProperty_MaxSize([In] int argValue);
        int GetProperty_MaxSizeSignalLayers();
        void SetProperty_MaxSizeSignalLayers([In] int argValue);
        int GetProperty_MaxSizeNoHole();
        void SetProperty_MaxSizeNoHole([In] int argValue);
        int GetProperty_MaxSizeInternalPlanes();
        void SetProperty_MaxSizeInternalPlanes([In] int argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_SolderMaskExpansionFromHoleEdge();
        void SetProperty_SolderMaskExpansionFromHoleEdge([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        int GetProperty_ShieldingRow();
        void SetProperty_ShieldingRow([In] int argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsBackDrill();
        void SetProperty_IsBackDrill([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_TopBottomBackDrill();
        void SetProperty_TopBottomBackDrill([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        int GetProperty_StackSize([In] TV7_Layer argLayer);
        void SetProperty_StackSize([In] TV7_Layer argLayer, [In] int argValue);
        TPadMode GetProperty_Mode();


        void SetProperty_Mode([In] TPadMode argValue);
        int GetProperty_HoleSize();
        void SetProperty_HoleSize([In] int argValue);
        TV7_Layer GetProperty_vLowLayer();
        void SetProperty_vLowLayer([In] TV7_Layer argValue);
        TV7_Layer GetProperty_vHighLayer();
        void SetProperty_vHighLayer([In] TV7_Layer argValue);
        ushort GetProperty_MultiLayerHighBits();
        void SetProperty_MultiLayerHighBits([In] ushort argValue);
        int GetProperty_Size();
        void SetProperty_Size([In] int argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_LayerObject GetProperty_StartLayer();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_LayerObject GetProperty_StopLayer();
        int GetProperty_SizeOnLayer([In] TV7_Layer argLayer);
        void SetProperty_SizeOnLayer([In] TV7_Layer argLayer, [In] int argValue);
        TShape GetProperty_ShapeOnLayer([In] TV7_Layer argLayer);
        /// <summary>
        /// The caller creates the destination and passes it in as an interface, and the method
        /// returns nothing, so results reach the caller only through that object.
        /// </summary>
        void StackSizesCopyTo([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_SafeLayerToCoord argDest);
        void ClearStackSizes();
        void ValidateSizes();
        void ReValidateSizes();
        void UpdateStackSizes();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IntersectLayer([In] TV7_Layer argLayer);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DefinedOnLayer([In] TV7_Layer argLayer);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DefinedOnLayer_Strict([In] TV7_Layer argLayer);
        TCoordRect GetState_HoleBR();
        TPlaneConnectionStyle GetPlaneConnectionStyleForLayer([In] TV7_Layer argLayer, [MarshalAs(UnmanagedType.I1)] bool argCheckForIntersection);
        void SetState_LayersUsed();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSkipViaSkippedPad([In] TV7_Layer argLayer);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_StackObject GetProperty_SourceObject();
        void SetProperty_SourceObject([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_StackObject argSourceObject);

        [return: MarshalAs(UnmanagedType.I1)]
        bool UsePadOnPlaneLayers(TV7_Layer argLayer);

        /// <summary>
        /// GetPatternId and SetPatternId break the GetProperty_/SetProperty_ naming but are
        /// ordinary slots; their position among the declarations still fixes their vtable index.
        /// </summary>
        int GetPatternId();
        void SetPatternId(int argPatternId);


        int GetState_FullViaHeight();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_ViaStructure GetProperty_ViaStructure();
        /// <summary>
        /// The last declared member takes the last slot, so new members can only be appended after
        /// it without shifting existing indexes.
        /// </summary>
        void SetProperty_ViaStructure([In, MarshalAs(UnmanagedType.Interface)] IPCB_ViaStructure argViaStructure);
    }
}
