/*
 * Adds another set of pad slots for several areas. These are extended per-layer corner-radius
 * control, daisy-chain style, split planes, and hole text and sizes. They also cover pad offsets
 * on all layers, hole straddling, per-layer pad removal and counter holes.
 * SetState_PinPackageLength takes its own slot here once more. Every layer argument in this
 * interface is Basic.TV7_Layer. The [In] marks on value parameters only restate their default
 * direction.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// Member order follows IPCB_Pad4 (IPCB_Pad4.cs), which lists the slots of this interface in turn;
    /// the native side binds by slot, so keep the order and add new members only at the end.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_Pad3 : IPCB_Pad2
    {
        void SetState_PinPackageLength(int argValue);

        /// <summary>
        /// The extended corner-radius percentage is a double, unlike the byte percentage on
        /// IPCB_Pad2, and the corner-radius size is an int. A per-layer bool follows, and each of
        /// the three has its own setter.
        /// </summary>
        double GetState_StackCRPctExOnLayer([In] Basic.TV7_Layer argLayer);

        void SetState_StackCRPctExOnLayer([In] Basic.TV7_Layer argLayer, [In] double argValue);

        int GetState_StackCRSizeOnLayer([In] Basic.TV7_Layer argLayer);

        void SetState_StackCRSizeOnLayer([In] Basic.TV7_Layer argLayer, [In] int argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StackCRUsePercentOnLayer([In] Basic.TV7_Layer argLayer);

        void SetState_StackCRUsePercentOnLayer([In] Basic.TV7_Layer argLayer, [In, MarshalAs(UnmanagedType.I1)] bool argValue);

        TDaisyChainStyle GetState_DaisyChainStyle();

        void SetState_DaisyChainStyle(TDaisyChainStyle argNewValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsHoleSizeValid();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_SplitPlane GetProperty_SplitPlanes(Basic.TV7_Layer argIntPlaneLayer);

        void SetProperty_SplitPlanes(Basic.TV7_Layer argIntPlaneLayer, [MarshalAs(UnmanagedType.Interface)] IPCB_SplitPlane argSplitPlane);

        /// <summary>
        /// The hole text comes back as a BSTR, which the marshaler copies into a managed string and
        /// then frees.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_HoleString();

        int GetState_MaxXSignalLayers();

        int GetState_MaxYSignalLayers();

        int GetState_XPadOffsetAllLayers();

        void SetState_XPadOffsetAllLayers(int argNewValue);

        int GetState_YPadOffsetAllLayers();

        void SetState_YPadOffsetAllLayers(int argNewValue);

        int GetHoleXSize();

        int GetHoleYSize();

        /// <summary>
        /// The high bits are a 16-bit unsigned value. A caller changing some of them reads the
        /// value, masks in the wanted bits and writes the whole value back.
        /// </summary>
        ushort GetState_MultiLayerHighBits();

        void SetState_MultiLayerHighBits(ushort argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsHoleStraddling(Basic.TV7_Layer argLayer);

        void SetState_IsHoleStraddling(Basic.TV7_Layer argLayer, [MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_BoardRegion GetState_BoardRegion();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsPadRemoved(Basic.TV7_Layer argLayer);

        void SetState_IsPadRemoved(Basic.TV7_Layer argLayer, [MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// RemoveUnusedPads takes one byte-sized flag and RestoreUnusedPads takes nothing.
        /// Per-layer removal can also be set directly with SetState_IsPadRemoved.
        /// </summary>
        void RemoveUnusedPads([MarshalAs(UnmanagedType.I1)] bool argPreserveStartEnd);

        void RestoreUnusedPads();

        /// <summary>
        /// Counter holes are read and set as a whole list interface. The first top and first bottom
        /// entries come back as single wrappers, which are null when no pointer is returned.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_CounterHoleParamsList GetProperty_CounterHoles();

        void SetProperty_CounterHoles([In, MarshalAs(UnmanagedType.Interface)] IPCB_CounterHoleParamsList argValue);

        void UpdateCounterHoles();

        void UntieCounterHoles();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsCounterHole();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_CounterHoleDiameterOnDepthList GetCounterHoleDiameters();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_CounterHoleParams GetFirstTopCounterHole();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_CounterHoleParams GetFirstBottomCounterHole();
    }
}
