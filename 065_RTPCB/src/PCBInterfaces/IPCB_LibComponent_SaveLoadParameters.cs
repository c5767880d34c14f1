/*
 * Ties the saving and loading of a library component's settings to an owning library through a COM
 * interface. Dimension and smart union data are written to or read from a caller-supplied wide
 * parameter list, and grid-and-guides text and a pattern value are held as plain strings. Slot
 * order must match the native layout.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using RT_ParameterList;
using RT_PCB;
using PCBInterfaces;

namespace PCBInterfaces
{
    // Interface for component save/load parameters
    [ComVisible(true)]
    [Guid("2D1096A4-301E-4E37-B914-0810BB59D07F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_LibComponent_SaveLoadParameters
    {
        /// <summary>
        /// Owner library getter and setter, passed as COM interface pointers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Library GetState_OwnerLib();
        void SetState_OwnerLib([In, MarshalAs(UnmanagedType.Interface)] IPCB_Library argValue);

        void Dimensions_Export_ToParameter([In, MarshalAs(UnmanagedType.Interface)] IWideParameterList argParameters);
        void Dimensions_Import_FromParameter([In, MarshalAs(UnmanagedType.Interface)] IWideParameterList argParameters);
        void SmartUnions_Export_ToParameter([In, MarshalAs(UnmanagedType.Interface)] IWideParameterList argParameters);
        void SmartUnions_Import_FromParameter([In, MarshalAs(UnmanagedType.Interface)] IWideParameterList argParameters);
        /// <summary>
        /// These strings carry no MarshalAs, so the default COM string marshaling, BSTR, applies.
        /// </summary>
        string GetState_GridNGuides();
        void SetState_GridNGuides([In] string argValue);
        void SetProperty_Pattern([In] string argValue);
    }
}
