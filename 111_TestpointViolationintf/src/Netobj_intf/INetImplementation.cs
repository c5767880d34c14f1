/*
 * Declares the COM contract for a host net. It covers colour and visibility flags, owner classes,
 * routing width and via style, and target length. It also exposes cached routed, Manhattan,
 * estimated and signal lengths with delay, current and resistance totals, their validity flags and
 * setters. The remaining members handle pad lookup, subnets, selection and highlighting. Members
 * bind by vtable slot in declared order.
 */
using System.Runtime.InteropServices;

namespace Netobj_intf
{
    /// <summary>
    /// The host's implementation of a net, which from-tos, pads and the native factory hand out.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface INetImplementation : Datalib0_intf.IGroupImplementation
    {
        /// <summary>
        /// Colour crosses as an unsigned 32-bit value.
        /// </summary>
        uint GetProperty_Color();
        void SetProperty_Color(uint argValue);
        [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_OverrideColorForDraw();
        void SetProperty_OverrideColorForDraw([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_ConnectsVisible();
        void SetProperty_ConnectsVisible([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_JumpersVisible();
        void SetProperty_JumpersVisible([MarshalAs(UnmanagedType.I1)] bool argValue);
        void InitAfterCreation();
        void InitAfterCreation([MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)] ObjectClassHash_intf.IStringHashMapImplementation GetProperty_OwnerClasses();
        void SetProperty_OwnerClasses([MarshalAs(UnmanagedType.Interface)] ObjectClassHash_intf.IStringHashMapImplementation arg0);
        /// <summary>
        /// Manual routing width has only a getter, while routing width below has both. Each returns
        /// the layer-to-coordinate wrapper interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] LayerHashWrapper_intf.ILayerToCoordWrapperImplementation GetProperty_ManualRoutingWidth();
        [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_ConnectivelyInvalid();
        uint GetProperty_TouchTimestamp();
        void SetProperty_TouchTimestamp(uint argValue);
        [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_CleanupNetRequest();
        void SetProperty_CleanupNetRequest([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.Interface)] LayerHashWrapper_intf.ILayerToCoordWrapperImplementation GetProperty_RoutingWidth();
        void SetProperty_RoutingWidth([MarshalAs(UnmanagedType.Interface)] LayerHashWrapper_intf.ILayerToCoordWrapperImplementation arg0);
        [return: MarshalAs(UnmanagedType.Interface)] ViaStyleParams_intf.IViaStyleParamsImplementation GetProperty_RoutingViaStyle();
        void SetProperty_RoutingViaStyle([MarshalAs(UnmanagedType.Interface)] ViaStyleParams_intf.IViaStyleParamsImplementation arg0);
        int GetProperty_TargetLength();
        void SetProperty_TargetLength(int argValue);
        /// <summary>
        /// Enum values such as the live highlight mode cross as their underlying integer.
        /// </summary>
        rt_basic.TLiveHighlightMode GetState_LiveHighlightMode();
        void SetState_LiveHighlightMode(rt_basic.TLiveHighlightMode argValue);
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_InDifferentialPair();
        /// <summary>
        /// Connective validity is set here by flag and also through
        /// ConnectivelyInValidate_NoStateChange and ConnectivelyValidate later, and the interface
        /// orders none of these calls.
        /// </summary>
        void SetState_ConnectivelyInvalid([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_UseDelayUnits();
        /// <summary>
        /// Each validity getter returns a one-byte bool alongside the figures below, but the
        /// signatures themselves link no flag to a figure.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_IsRoutedLengthValid();
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_IsManhattanLengthValid();
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_IsEstimatedLengthValid();
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_IsDelayTotalValid();
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_IsSignalDelayValid();
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_IsSignalLengthValid();
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_IsCurrentTotalValid();
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_IsResistanceTotalValid();
        /// <summary>
        /// The analyser is an untyped object, so it crosses as a VARIANT in both directions.
        /// </summary>
        object GetProperty_NetAnalyzer();
        void SetProperty_NetAnalyzer(object argValue);
        uint GetProperty_StateID();
        /// <summary>
        /// CopyTo_ManualRoutingInfo takes another INetImplementation as its argument.
        /// </summary>
        void CopyTo_ManualRoutingInfo([MarshalAs(UnmanagedType.Interface)] Netobj_intf.INetImplementation arg0);
        void Rebuild();
        void ConnectivelyInValidate_NoStateChange();
        void ConnectivelyValidate();
        /// <summary>
        /// Lengths are 64-bit longs, so large totals fit without int overflow. The counts below are
        /// plain ints, and the delay, current and resistance totals are doubles.
        /// </summary>
        long GetState_RoutedLength();
        long GetState_ManhattanLength();
        long GetState_EstimatedLength();
        long GetState_SignalLength();
        int GetState_ViaCount();
        int GetState_PinCount();
        int GetState_CachedPinCount();
        double GetState_DelayTotal();
        double GetState_SignalDelay();
        double GetState_CurrentTotal();
        double GetState_ResistanceTotal();
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_RoutedLengthWBIncluded();
        /// <summary>
        /// The setters use the same widths as the getters: long for lengths and double for totals.
        /// </summary>
        void SetState_RoutedLength(long argValue);
        void SetState_ManhattanLength(long argValue);
        void SetState_EstimatedLength(long argValue);
        void SetState_SignalLength(long argValue);
        void SetState_DelayTotal(double argValue);
        void SetState_SignalDelay(double argValue);
        void SetState_CurrentTotal(double argValue);
        void SetState_ResistanceTotal(double argValue);
        [return: MarshalAs(UnmanagedType.BStr)] string GetProperty_Name();
        void SetState_RoutedLengthWBIncluded([MarshalAs(UnmanagedType.I1)] bool argValue);
        int GetState_TrackCount();
        /// <summary>
        /// Both pad lookups take a BStr and return a primitive interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation Getstate_PadByName([MarshalAs(UnmanagedType.BStr)] string argS);
        [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation Getstate_PadByPinDescription([MarshalAs(UnmanagedType.BStr)] string argS);
        void SetProperty_Name([MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// The four bounds come back through ref ints passed by pointer, so callers must initialise
        /// them before the call.
        /// </summary>
        void GetState_BrokenNetBoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void SetSelection_PrimitivesInNet([MarshalAs(UnmanagedType.I1)] bool argSelected);
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_IsHighlighted();
        /// <summary>
        /// SetState_IsHighlighted takes no argument, unlike the other setters.
        /// </summary>
        void SetState_IsHighlighted();
        [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetSubnets();
        /// <summary>
        /// SubnetIndices_Set and SubnetIndices_Reset take and return nothing, and the interface
        /// imposes no pairing between them.
        /// </summary>
        void SubnetIndices_Set();
        void SubnetIndices_Reset();
        [return: MarshalAs(UnmanagedType.I1)] bool HasJumpers();
        void OnEndModifyPrimitive([MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation arg0);
        void RecalculateLength();
        /// <summary>
        /// The via height invalidation takes four plain int bounds by value.
        /// </summary>
        void InvalidateViaHeight(int argAlx, int argAly, int argAhx, int argAhy);
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_IsDisabledLength();
        void InvalidateDisabledNetLength();
        void Clean();
        [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_LoopRemoval();
        void SetProperty_LoopRemoval([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The differential pair is passed as a general primitive interface pointer, not a
        /// net-specific type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetProperty_DifferentialPair();
        void SetProperty_DifferentialPair([MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation arg0);
    }
}
