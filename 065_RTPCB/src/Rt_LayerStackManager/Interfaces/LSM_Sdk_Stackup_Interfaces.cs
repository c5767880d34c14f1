/*
 * Declares COM-visible, IUnknown-based interfaces for a stackup. One reads its type, symmetry,
 * roughness model and its stack, impedance-profile and transmission-line collections, and sets the
 * roughness values. An editor takes such a stackup to check, apply or make symmetric. A second
 * version extends the stackup with copper resistance, via plating and temperature values.
 */
using System;
using System.Runtime.InteropServices;
using Rt_LayerStackManager.Interfaces;

namespace Rt_LayerStackManager.Interfaces
{
    /// <summary>
    /// The GUID is the interface ID that QueryInterface is asked for, so changing it hides the
    /// interface from clients compiled against the old one.
    /// </summary>
    [Guid("82E5374B-8411-4915-9DDA-8D0C63B651B7")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILsmSdkStackup
    {
        TLsmSdkStackupType GetState_Type();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsSymmetric();
        TLsmSdkRoughnessModelType GetState_RoughnessModelType();
        double GetState_RoughnessFactorModelSR_mm();
        double GetState_RoughnessFactorModelRFPercent();
        [return: MarshalAs(UnmanagedType.Interface)]
        ILsmSdkLayerStackCollection GetState_Stacks();
        [return: MarshalAs(UnmanagedType.Interface)]
        ILsmSdkImpedanceProfileCollection GetState_ImpedanceProfiles();
        [return: MarshalAs(UnmanagedType.Interface)]
        ILsmSdkTransmissionLineCollection GetState_TransmissionLines();
        void SetState_RoughnessModelType([In] TLsmSdkRoughnessModelType argRoughnessModelType);
        void SetState_RoughnessFactorModelSR_mm([In] double argValue);
        void SetState_RoughnessFactorModelRFPercent([In] double argValue);
    }

    [Guid("422A1068-D6A9-4DD1-A64F-CB0DAD048178")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILsmSdkStackupEditor
    {
        /// <summary>
        /// Returns a one-byte bool; a caller can test a stackup here before passing the same
        /// stackup to UpdateStackup, though nothing in the interface enforces that order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool CanUpdateStackup([MarshalAs(UnmanagedType.Interface), In] ILsmSdkStackup argStackup);
        void UpdateStackup([MarshalAs(UnmanagedType.Interface), In] ILsmSdkStackup argStackup);
        void MakeStackupSymmetric([MarshalAs(UnmanagedType.Interface), In] ILsmSdkStackup argStackup, TLsmSdkStackupSymmetricOptions argSymmetricOptions);
    }

    [Guid("711B0720-9D03-4789-B8B0-6340E8197DF2")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILsmSdkStackup2 : ILsmSdkStackup
    {
        /// <summary>
        /// Interop does not lay out inherited members of an IUnknown interface, so every base
        /// member is redeclared with new, in the base's order, to keep the first vtable slots
        /// identical to ILsmSdkStackup.
        /// </summary>
        new TLsmSdkStackupType GetState_Type();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_IsSymmetric();
        new TLsmSdkRoughnessModelType GetState_RoughnessModelType();
        new double GetState_RoughnessFactorModelSR_mm();
        new double GetState_RoughnessFactorModelRFPercent();
        [return: MarshalAs(UnmanagedType.Interface)]
        new ILsmSdkLayerStackCollection GetState_Stacks();
        [return: MarshalAs(UnmanagedType.Interface)]
        new ILsmSdkImpedanceProfileCollection GetState_ImpedanceProfiles();
        [return: MarshalAs(UnmanagedType.Interface)]
        new ILsmSdkTransmissionLineCollection GetState_TransmissionLines();
        new void SetState_RoughnessModelType([In] TLsmSdkRoughnessModelType argRoughnessModelType);
        new void SetState_RoughnessFactorModelSR_mm([In] double argValue);
        new void SetState_RoughnessFactorModelRFPercent([In] double argValue);
        /// <summary>
        /// These added members follow the redeclared base set in later slots, so any further member
        /// must be appended after them to keep existing slots unchanged.
        /// </summary>
        double GetState_CopperResistance();
        double GetState_ViaPlatingThickness_mil();
        double GetState_AmbientTemperature();
        double GetState_TemperatureRise();
        void SetState_CopperResistance([In] double argValue);
        void SetState_ViaPlatingThickness_mil([In] double argValue);
        void SetState_AmbientTemperature([In] double argValue);
        void SetState_TemperatureRise([In] double argValue);
    }
}
