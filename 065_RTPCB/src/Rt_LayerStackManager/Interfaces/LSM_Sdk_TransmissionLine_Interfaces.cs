/*
 * Declares COM-visible, IUnknown-based interfaces for reading transmission lines. One exposes a
 * line's id, flags, calculation mode, reference and coated layer ids, geometry values and electric
 * parameters. A collection gives its count, access by index and lookup by id.
 */
using System;
using System.Runtime.InteropServices;
using Rt_LayerStackManager.Interfaces;

namespace Rt_LayerStackManager.Interfaces
{
    /// <summary>
    /// Every member is a getter, so no transmission line can be changed through this interface.
    /// </summary>
    [Guid("9342C530-F95E-42C5-B734-803B01312363")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILsmSdkTransmissionLine
    {
        TLsmSdkTLId GetState_Id();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEnabled();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsDifferential();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_HasPlating();
        TLsmSdkTLCalcMode GetState_CalcMode();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_TopRefLayerId();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_BottomRefLayerId();
        /// <summary>
        /// These getters return TLsmSdkNullableDouble rather than double, so callers read each
        /// geometry or error value through that type.
        /// </summary>
        TLsmSdkNullableDouble GetState_TraceWidth_mm();
        TLsmSdkNullableDouble GetState_EtchFactor();
        TLsmSdkNullableDouble GetState_TraceGap_mm();
        TLsmSdkTLElectricParams GetState_ElectricParameters();
        TLsmSdkNullableDouble GetState_ImpedanceErrorPercent();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_TLTypeName();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsCoated();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_CoatedLayerId();
        TLsmSdkNullableDouble GetState_CoatedHeight1_mm();
        TLsmSdkNullableDouble GetState_CoatedHeight2_mm();
        TLsmSdkNullableDouble GetState_ClearanceToPlane_mm();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsCoplanar();
    }

    [Guid("5EDEC761-C292-4668-917E-62D998C502EA")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILsmSdkTransmissionLineCollection
    {
        int GetCount();
        /// <summary>
        /// The index is marshalled explicitly as a four-byte I4, while GetItemById looks a line up
        /// by the same TLsmSdkTLId that GetState_Id returns.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ILsmSdkTransmissionLine GetItem([MarshalAs(UnmanagedType.I4), In] int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        ILsmSdkTransmissionLine GetItemById([In] TLsmSdkTLId argId);
    }
}
